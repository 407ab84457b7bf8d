/*
 * Holds a float shifted by a random integer offset from -1000 to 999 and subtracts the offset back
 * whenever the value is read. Arithmetic builds a new instance with a fresh offset.
 */
using System;
using UnityEngine;

public struct SafeFloat
{
    private float offset;
    private float value;

    public SafeFloat(float value = 0)
    {
        offset = UnityEngine.Random.Range(-1000, 1000);
        this.value = value + offset;
    }

    public float GetValue()
    {
        return value - offset;
    }

    public void Dispose()
    {
        offset = 0;
        value = 0;
    }

    public float DecreaseTime()
    {
        value -= Time.deltaTime;
        return GetValue();
    }

    public override string ToString()
    {
        return GetValue().ToString();
    }

    public static SafeFloat operator +(SafeFloat f1, SafeFloat f2)
    {
        return new SafeFloat(f1.GetValue() + f2.GetValue());
    }
}
