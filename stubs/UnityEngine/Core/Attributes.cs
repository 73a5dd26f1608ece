// Stand-ins for Unity's editor and serialization attributes (metadata only, except
// RequireComponent, which AddComponent honours, and SerializeField, which the wiring reads).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class PropertyAttribute : Attribute
    {
    }

    public sealed class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public sealed class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute()
        {
        }

        public SpaceAttribute(float height)
        {
        }
    }

    public sealed class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class InspectorNameAttribute : PropertyAttribute
    {
        public InspectorNameAttribute(string displayName)
        {
        }
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }

        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;
        public Type m_Type2;

        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;

        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) => m_Type1 = requiredComponent2;
    }

    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    // No AttributeUsage: the code puts it on methods too, as Unity allows.
    public sealed class ExecuteAlways : Attribute
    {
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }
}

// Namespaces that the code only imports: a namespace exists for a referencing assembly only
// when it holds a type.
namespace UnityEngine.Serialization
{
    internal static class ImportedOnly
    {
    }
}

namespace UnityEditor
{
    internal static class ImportedOnly
    {
    }
}
