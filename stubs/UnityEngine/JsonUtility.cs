// Stand-in for Unity's UnityEngine.JsonUtility: Newtonsoft.Json held to Unity's serialization rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            object obj = Activator.CreateInstance(type, true);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
            FillFields(objectToOverwrite, 0);
        }

        // The fields Unity serializes, base class first: public or [SerializeField], not static, readonly or
        // [NonSerialized], of a serializable type; none declared by the engine's own Object classes.
        internal static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            if (type == null || type == typeof(object) || type == typeof(ValueType)) return fields;
            if (typeof(Object).IsAssignableFrom(type) && type.Namespace != null && type.Namespace.StartsWith("UnityEngine")) return fields;
            fields.AddRange(Fields(type.BaseType));
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsNotSerialized) continue;
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                if (IsFieldType(f.FieldType)) fields.Add(f);
            }
            return fields;
        }

        static bool IsFieldType(Type t)
        {
            Type e = ElementType(t);
            if (e != null) return ElementType(e) == null && IsValueType(e);
            return IsValueType(t);
        }

        static bool IsValueType(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsPlain(t);

        // A [Serializable] class or struct of the game or the engine (not a .NET collection, not a UnityEngine.Object).
        static bool IsPlain(Type t)
        {
            return (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsPrimitive && !t.IsEnum && !t.IsAbstract
                && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
                && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        // Element type of T[] or List<T>, else null.
        static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : typeof(void);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }

        // Unity's rules for what it never leaves null: "" for strings, empty lists and arrays, new plain objects.
        static object Fill(Type t, object value, int depth)
        {
            if (t == typeof(string)) return value ?? "";
            if (depth > MaxDepth) return value;
            Type e = ElementType(t);
            if (t.IsArray)
            {
                Array a = (Array)value ?? Array.CreateInstance(e, 0);
                for (int i = 0; i < a.Length; i++) a.SetValue(Fill(e, a.GetValue(i), depth + 1), i);
                return a;
            }
            if (e != null)
            {
                IList l = (IList)(value ?? Activator.CreateInstance(t));
                for (int i = 0; i < l.Count; i++) l[i] = Fill(e, l[i], depth + 1);
                return l;
            }
            if (IsPlain(t))
            {
                if (value == null) value = Activator.CreateInstance(t, true);
                FillFields(value, depth + 1);
            }
            return value;
        }

        static void FillFields(object obj, int depth)
        {
            foreach (FieldInfo f in Fields(obj.GetType()))
                f.SetValue(obj, Fill(f.FieldType, f.GetValue(obj), depth));
        }

        static bool IsObjectRef(Type t)
        {
            Type e = ElementType(t);
            return typeof(Object).IsAssignableFrom(e ?? t);
        }

        class UnityContractResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                List<JsonProperty> props = new List<JsonProperty>();
                foreach (FieldInfo f in Fields(type))
                {
                    JsonProperty p = CreateProperty(f, memberSerialization);
                    p.Readable = true;
                    p.Writable = true;
                    p.Ignored = false;
                    // Object reference fields are left out of the output and are read from a JSON
                    // string as a Resources path. Unity instead writes such a field as an instance
                    // ID and does not load assets by path.
                    if (IsObjectRef(f.FieldType))
                    {
                        // Read a Resources path; never written.
                        p.ShouldSerialize = _ => false;
                        if (ElementType(f.FieldType) != null) p.ItemConverter = new ObjectRefConverter();
                        else p.Converter = new ObjectRefConverter();
                    }
                    else
                    {
                        p.ValueProvider = new FilledValueProvider(p.ValueProvider, f.FieldType);
                    }
                    props.Add(p);
                }
                return props;
            }
        }

        // Writes null strings, lists and plain objects as Unity does ("", [], {...}) without changing the object.
        class FilledValueProvider : IValueProvider
        {
            readonly IValueProvider inner;
            readonly Type type;

            public FilledValueProvider(IValueProvider inner, Type type) { this.inner = inner; this.type = type; }

            public object GetValue(object target) => inner.GetValue(target) ?? Fill(type, null, MaxDepth);
            public void SetValue(object target, object value) => inner.SetValue(target, value);
        }

        // A UnityEngine.Object field given as a string is loaded from Resources by that path; anything else keeps the field.
        class ObjectRefConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => true;
            public override bool CanWrite => false;

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.String) return Resources.Load((string)reader.Value, objectType);
                reader.Skip();
                return existingValue;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
        }
    }
}
