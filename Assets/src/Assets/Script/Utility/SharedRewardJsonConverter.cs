/*
 * A Newtonsoft.Json converter for the ISharedReward interface. On read it loads the whole JSON
 * object, reads its "Type" property as a RewardType and deserializes into the matching concrete
 * class. On write it hands the value back to the serializer as is.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rivality.Shared.Models.Shared;

namespace Assets.Script.Utility
{
    public class SharedRewardJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) {
            return objectType == typeof(ISharedReward);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            var jObject = JObject.Load(reader);
            // If the JSON has no "Type" property, Property returns null and this line throws
            // NullReferenceException before the switch runs.
            RewardType type = jObject.Property("Type").Value.ToObject<RewardType>();

            switch (type) {
                case RewardType.CivilianReward:
                    return jObject.ToObject<SharedCivilianReward>();
                case RewardType.CurrencyReward:
                    return jObject.ToObject<SharedCurrencyReward>();
                default:
                    throw new NotImplementedException("The specified task type does not exist");
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {


            serializer.Serialize(writer, value);
        }
    }
}
