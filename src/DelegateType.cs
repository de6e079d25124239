/*
 * Groups three delegate types for callbacks taking no argument, one int, or three ints.
 */
using UnityEngine;

/*************** 注意，委托不是原生类型，代码生成时候不会生成 ***********/

public class DelegateType
{
    public delegate void VoidDelegate();
    public delegate void VoidDelegateI1(int param1);
    public delegate void VoidDelegateI3(int param1, int param2, int param3);
}
