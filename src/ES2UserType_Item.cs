/*
 * Serializes an Item as two ints, its ID then its value, and rebuilds a new Item by reading them
 * back.
 */
using UnityEngine;

public class ES2UserType_Item : ES2Type
{
    public ES2UserType_Item() : base(typeof(Item))
    {}
		
    public override void Write(object obj, ES2Writer writer) {
        Item data = (Item)obj;
        writer.Write(data.itemID);
        writer.Write(data.itemValue);
    }
		
    public override object Read(ES2Reader reader) {
        Item data = new Item();
        // Reads must match Write's order, ID before value, or the fields come back swapped.
        data.itemID = reader.Read<int>();
        data.itemValue = reader.Read<int>();
        return data;
    }
}
