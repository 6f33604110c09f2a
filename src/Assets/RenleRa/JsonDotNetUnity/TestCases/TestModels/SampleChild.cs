/*
 * Plain data models: a base holding text, number and Vector3 values, and a subclass adding a list
 * and an int-keyed dictionary of SimpleClassObject.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.RenleRa.JsonDotNetUnity.TestCases.TestModels
{
    public class SampleBase
    {
        public string TextValue { get; set; }
        public int NumberValue { get; set; }
        public Vector3 VectorValue { get; set; }
    }

    public class SampleChild : SampleBase
    {
        public List<SimpleClassObject> ObjectList { get; set; }
        public Dictionary<int, SimpleClassObject> ObjectDictionary { get; set; }
    }
}
