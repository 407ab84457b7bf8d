/*
 * Holds an int shifted by a random offset from -1000 to 999 and subtracts it back on read.
 * Addition and subtraction build new instances with fresh offsets.
 */
using System;
using UnityEngine;

public struct SafeInt 
{
    private int offset;
    private int value;

    public SafeInt(int value = 0)
    {
        this.offset = UnityEngine.Random.Range(-1000, 1000);
        this.value = value + this.offset;
    }

    public int GetValue()
    {
        return this.value - this.offset;
    }

    public void Dispose()
    {
        this.offset = 0;
        this.value = 0;
    }

    public void MinValue()
    {
        // Making value equal to offset makes GetValue return 0.
        this.value = this.offset;
    }

    public override string ToString()
    {
        return this.GetValue().ToString();
    }

    public static SafeInt operator +(SafeInt f1, SafeInt f2)
    {
        return new SafeInt(f1.GetValue() + f2.GetValue());
    }

    public static SafeInt operator -(SafeInt f1, SafeInt f2)
    {
        return new SafeInt(f1.GetValue() - f2.GetValue());
    }
}
