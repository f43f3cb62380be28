// Stand-in for the save library: a user type writes and reads its fields over a binary stream.
using System;
using System.IO;

public abstract class ES2Type
{
	public readonly Type type;

	protected ES2Type(Type type) { this.type = type; }

	public abstract void Write(object obj, ES2Writer writer);
	public abstract object Read(ES2Reader reader);
}

public class ES2Writer
{
	readonly BinaryWriter writer;

	public ES2Writer(Stream stream) { writer = new BinaryWriter(stream); }

	public void Write(int value) { writer.Write(value); }
}

public class ES2Reader
{
	readonly BinaryReader reader;

	public ES2Reader(Stream stream) { reader = new BinaryReader(stream); }

	public T Read<T>() { return (T)(object)reader.ReadInt32(); }
}
