/*
 * Builds the JSON text for a channel message request by hand with a JsonWriter, writing each
 * property in a fixed order. Each of the four message lists is first turned into its own JSON
 * array text by subModelToJsonString. That text is then written as a string value, so the outer
 * object carries the lists as strings rather than as nested arrays.
 */
using System.Collections;
using UnityJson;
using System.Text;

namespace ZaldaTra
{
    /// <summary>
    /// Request model for channel messages; message, subMsg, altMsg and linkMsg hold
    /// ZaldaTraSendMsgModel items.
    /// </summary>
    public class ZaldaTraChannelModel
    {
        public ZaldaTraChannelModel()
        {
        }

        public string userIDs { get; set; }

        public int index { get; set; }

        public int count { get; set; }

        public string templateID { get; set; }

        public ArrayList message { get; set; }

        public ArrayList subMsg { get; set; }

        public ArrayList altMsg { get; set; }

        public ArrayList linkMsg { get; set; }

        public string messageEventType { get; set; }

        public string toChannelID { get; set; }

        public string ToJson()
        {
            StringBuilder builder = new StringBuilder();
            // The writer appends into builder, so builder.ToString after WriteObjectEnd yields the
            // finished object.
            JsonWriter writer = new JsonWriter(builder);

            writer.WriteObjectStart();

            writer.WritePropertyName("userIDs");
            writer.Write(userIDs);

            writer.WritePropertyName("index");
            writer.Write(index);

            writer.WritePropertyName("count");
            writer.Write(count);

            writer.WritePropertyName("templateID");
            writer.Write(templateID);

            writer.WritePropertyName("message");
            // The array text goes in as one string value, so a reader must parse message a second
            // time to get its items. The same holds for subMsg, altMsg and linkMsg.
            writer.Write(subModelToJsonString(message));

            writer.WritePropertyName("subMsg");
            writer.Write(subModelToJsonString(subMsg));

            writer.WritePropertyName("count");
            writer.Write(count);

            writer.WritePropertyName("altMsg");
            writer.Write(subModelToJsonString(altMsg));

            writer.WritePropertyName("linkMsg");
            writer.Write(subModelToJsonString(linkMsg));

            writer.WritePropertyName("messageEventType");
            writer.Write(messageEventType);

            writer.WritePropertyName("toChannelID");
            writer.Write(toChannelID);

            writer.WriteObjectEnd();
            return builder.ToString();
        }

        /// <summary>
        /// A null list yields an empty string, while an empty list yields "[]". Each element
        /// becomes a single-property object keyed by its name, such as [{"a":"x"},{"b":"y"}]. Any
        /// element that is not an ZaldaTraSendMsgModel throws InvalidCastException.
        /// </summary>
        private string subModelToJsonString(ArrayList subModelArray)
        {
            if (subModelArray == null)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            JsonWriter writer = new JsonWriter(builder);

            writer.WriteArrayStart();

            for (int i = 0; i < subModelArray.Count; i++)
            {
                // Each element gets its own object, so two items with the same name stay separate
                // entries. For example, two items named "a" give [{"a":"x"},{"a":"y"}] with no key
                // collision.
                writer.WriteObjectStart();

                ZaldaTraSendMsgModel subModel = (ZaldaTraSendMsgModel)subModelArray[i];

                // The key comes from the element's name property, not from a fixed label.
                writer.WritePropertyName(subModel.name);
                writer.Write(subModel.valueStr);

                writer.WriteObjectEnd();
            }

            writer.WriteArrayEnd();

            return builder.ToString();
        }
    }
}
