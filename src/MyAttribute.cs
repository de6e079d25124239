/*
 * Field attribute that holds an integer size, set in its constructor and read or written through
 * SizeConst.
 */
using System;

[AttributeUsage(AttributeTargets.Field, Inherited = true)]
public class MyAttribute : Attribute
{
    int m_iSize = 0; 

    public MyAttribute(int size)
    {
        m_iSize = size;
    }

    public int SizeConst
    {
        get { return this.m_iSize; }
        set { this.m_iSize = value; }
    }
}
