// Stand-in for the designer's Common._3dpControl library: controls, their factories, and the host's save and load
// of a control as JSON (OnSerialize, the control's own public properties, IListNestedControlDeserialize, OnDeserialized).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace Common._3dpControl
{
    public interface IControl
    {
    }

    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }

    public interface IListNestedControlDeserialize
    {
        IList OnListNestedControlDeserialize(Type memberType, string memberName, object existingList, int listCapacity, JArray jArray);
    }

    public class Control : MonoBehaviour, IControl
    {
        internal void Awake()
        {
            OnAwake();
        }

        protected virtual void OnAwake()
        {
        }

        public virtual void OnSerialize()
        {
        }

        public virtual void OnDeserialized()
        {
        }
    }

    public static class ControlExtensions
    {
        // Adds the control and runs its OnAwake once, as Unity's Awake would.
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Control, new()
        {
            var control = gameObject.AddComponent<T>();
            control.Awake();
            return control;
        }
    }

    public static class ControlSerializer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new ControlContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Formatting = Formatting.Indented
        };

        public static string Save(Control control)
        {
            return JsonConvert.SerializeObject(control, Settings);
        }

        // Fills a control that a factory made: nested controls in place, lists of controls through
        // IListNestedControlDeserialize, plain objects in place, other members set; then OnDeserialized.
        public static void Load(Control control, string json)
        {
            Fill(control, JObject.Parse(json), JsonSerializer.Create(Settings));
        }

        private static void Fill(Control control, JObject json, JsonSerializer serializer)
        {
            foreach (var member in json.Properties())
            {
                var property = control.GetType().GetProperty(member.Name);
                if (property == null || !property.CanWrite)
                    continue;
                var value = property.GetValue(control);
                var array = member.Value as JArray;
                if (typeof(Control).IsAssignableFrom(property.PropertyType))
                {
                    if (value != null && member.Value is JObject nested)
                        Fill((Control)value, nested, serializer);
                }
                else if (control is IListNestedControlDeserialize lists && array != null && typeof(IEnumerable<Control>).IsAssignableFrom(property.PropertyType))
                {
                    var items = lists.OnListNestedControlDeserialize(property.PropertyType, property.Name, value, array.Count, array);
                    for (var i = 0; i < items.Count && i < array.Count; i++)
                        Fill((Control)items[i], (JObject)array[i], serializer);
                }
                else if (value != null && !property.PropertyType.IsValueType && member.Value is JObject)
                    serializer.Populate(member.Value.CreateReader(), value);
                else
                    property.SetValue(control, member.Value.ToObject(property.PropertyType, serializer));
            }
            control.OnDeserialized();
        }

        // Writes the properties that the control's own classes declare, none of the engine's.
        private class ControlContractResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                return base.CreateProperties(type, memberSerialization)
                    .Where(p => !(typeof(UnityEngine.Object).IsAssignableFrom(p.DeclaringType) && p.DeclaringType.Namespace.StartsWith("UnityEngine")))
                    .ToList();
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (typeof(Control).IsAssignableFrom(objectType))
                    contract.OnSerializingCallbacks.Add((o, context) => ((Control)o).OnSerialize());
                return contract;
            }
        }
    }
}
