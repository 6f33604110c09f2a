/*
 * Round-trips one model through Newtonsoft.Json in two ways: JNSimpleObjectSample serializes it to
 * a JSON string and reads it back, while JNBsonSample writes it as BSON into a memory stream, logs
 * the bytes as Base64, then deserializes them. Both build the same sample JNSimpleObjectModel, and
 * JNSubClassModel extends that model with one extra string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace RenleRa.Json.Examples
{
    public class JNSimpleObjectSample
    {
        public void Sample()
        {
            var sampleObject = new JNSimpleObjectModel()
            {
                IntValue = 5,
                FloatValue = 4.98f,
                StringValue = "Simple Object",
                IntList = new List<int>() { 4, 7, 25, 34 },
                ObjectType = JNObjectType.BaseClass
            };
            string json = JsonConvert.SerializeObject(sampleObject);
            var deserialized = JsonConvert.DeserializeObject<JNSimpleObjectModel>(json);
            // Logs 4, the number of items in the restored list.
            Debug.Log(deserialized.IntList.Count);
        }
    }

    public class JNBsonSample
    {
        public void Sample()
        {
            var sampleObject = new JNSimpleObjectModel()
            {
                IntValue = 5,
                FloatValue = 4.98f,
                StringValue = "Simple Object",
                IntList = new List<int>() { 4, 7, 25, 34 },
                ObjectType = JNObjectType.BaseClass
            };
            byte[] outBytes = new byte[0];
            using (var ms = new MemoryStream())
            {
                using (BsonWriter writer = new BsonWriter(ms))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, sampleObject);
                }
                // ToArray runs after the writer's using block ends, so the disposed writer has
                // flushed all its output into the stream.
                outBytes = ms.ToArray();
                string b64String = Convert.ToBase64String(outBytes);
                Debug.Log(b64String);
            }

            JNSimpleObjectModel newObject = null;
            // Reads from the captured byte array, since the first stream is already disposed.
            using (var ms = new MemoryStream(outBytes))
            using (BsonReader reader = new BsonReader(ms))
            {
                JsonSerializer serializer = new JsonSerializer();
                newObject = serializer.Deserialize<JNSimpleObjectModel>(reader);
            }

            if (newObject != null)
                Debug.Log(newObject.StringValue);
        }
    }

    /// <summary>
    /// Model shared by both samples; ObjectType holds a JNObjectType value, written as a number
    /// under default serializer settings.
    /// </summary>
    public class JNSimpleObjectModel
    {
        public int IntValue { get; set; }
        public float FloatValue { get; set; }
        public string StringValue { get; set; }
        public List<int> IntList { get; set; }
        public JNObjectType ObjectType { get; set; }
    }

    public class JNSubClassModel : JNSimpleObjectModel
    {
        public string SubClassStringValue { get; set; }
    }

}
