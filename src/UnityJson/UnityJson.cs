/*
 * Exporter delegates that write a value to a JsonWriter, one generic and one typed as object, plus
 * the Condition states for the writer context.
 */
using UnityEngine;

namespace UnityJson
{
    public delegate void ExporterFunc<in T>(T obj, JsonWriter writer);
    delegate void ExporterFunc(object obj, JsonWriter writer);

    enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
