/*
 * Round-trips the same model through Json.NET in two ways. The first uses a JSON string with
 * JsonConvert. The second uses BSON bytes in a MemoryStream, written and read with JsonSerializer
 * through BsonWriter and BsonReader. Each sample logs one value of the result so the round trip
 * can be checked. JNSimpleObjectModel holds five public properties, and JNSubClassModel inherits
 * them and adds one more string.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Converters;

namespace RenleRa.Json.Examples {
    public class JNSimpleObjectSample {
        public void Sample() {
            JNSimpleObjectModel myModel =
                new JNSimpleObjectModel() {
                    IntValue = 5,
                    FloatValue = 4.98f,
                    StringValue = "Simple Object",
                    IntList = new List<int>() { 4, 7, 25, 34 },
                    ObjectType = JNObjectType.BaseClass
                };

            //Serialize the model
            string serializedModel = JsonConvert.SerializeObject(myModel);

            //Deserialize the model
            JNSimpleObjectModel deserializedModel = JsonConvert.DeserializeObject<JNSimpleObjectModel>(serializedModel);

            // Logs 4 here, because all four list entries survive the round trip.
            Debug.Log(deserializedModel.IntList.Count);
        }
    }

    public class JNBsonSample {
        public void Sample() {
            JNSimpleObjectModel myModel =
                new JNSimpleObjectModel() {
                    IntValue = 5,
                    FloatValue = 4.98f,
                    StringValue = "Simple Object",
                    IntList = new List<int>() { 4, 7, 25, 34 },
                    ObjectType = JNObjectType.BaseClass
                };

            //Serialize the model
            byte[] serializedModel = new byte[0];
            using (MemoryStream ms = new MemoryStream()) {
                // The inner using ends before ToArray, so the writer has finished writing the
                // document into the stream before the bytes are copied.
                using (BsonWriter writer = new BsonWriter(ms)) {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, myModel);
                }
                serializedModel = ms.ToArray();
                // The base64 text is only for the log; deserialization reads the raw byte array.
                string b64 = System.Convert.ToBase64String(serializedModel);
                Debug.Log(b64);
            }

            JNSimpleObjectModel loadedModel;

            //Deserialize the model
            using (MemoryStream ms = new MemoryStream(serializedModel)) {
                using (BsonReader reader = new BsonReader(ms)) {
                    JsonSerializer serializer = new JsonSerializer();
                    // The serialized model is a BSON object at the root, so the default reader
                    // settings can read it back.
                    loadedModel = serializer.Deserialize<JNSimpleObjectModel>(reader);
                }
            }

            // Guards against a null result before reading its StringValue.
            if (loadedModel != null) {
                Debug.Log(loadedModel.StringValue);
            }
        }
    }

    public class JNSimpleObjectModel {
        public int IntValue { get; set; }
        public float FloatValue { get; set; }
        public string StringValue { get; set; }
        public List<int> IntList { get; set; }
        public JNObjectType ObjectType { get; set; }
    }

    /// <summary>
    /// Inherits all five properties of the simple model and adds SubClassStringValue.
    /// </summary>
    public class JNSubClassModel : JNSimpleObjectModel {
        public string SubClassStringValue { get; set; }
    }
}
