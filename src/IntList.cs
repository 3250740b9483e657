/*
 * Growable list of ints backed by an array that starts at 16 slots and doubles when full. Add
 * returns the new item's index, and ToArray copies exactly Count items out.
 */
using System;

internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get
        {
            return this.count;
        }
    }

    public int this[int index]
    {
        get
        {
            return this.items[index];
        }
    }

    public IntList()
    {
        this.items = new int[16];
    }

    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            int[] grown = new int[this.count * 2];
            Array.Copy(this.items, 0, grown, 0, this.count);
            this.items = grown;
        }
        this.items[this.count] = value;
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[this.count];
        Array.Copy(this.items, 0, result, 0, this.count);
        return result;
    }
}
