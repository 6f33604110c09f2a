/*
 * Plain data holder with string, float, Guid and Vector3 properties.
 */
using System;
using UnityEngine;

public class SimpleClassObject
{
    public string StringProperty {get;set;}
    public float FloatProperty { get; set; }
    public Guid GuidProperty { get; set; }
    public Vector3 VectorProperty { get; set; }
}
