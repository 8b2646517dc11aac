// Stand-in for the maker's library SysBaseLibs: a settings object whose property-grid rows are
// the MakePara entries, each bound to the owner's private field of the given name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace SysBaseLibs
{
    public class ValueParameters : ICustomTypeDescriptor
    {
        protected readonly string ExpandableProperties = "ExpandableProperties";
        protected readonly string ReadOnlyCom = "ReadOnlyCom";
        protected readonly string StringDropdownWithEvent = "StringDropdownWithEvent";
        protected readonly string StringEditor = "StringEditor";

        private readonly List<PropertyDescriptor> _paras = new List<PropertyDescriptor>();

        public void Add(PropertyDescriptor poPara)
        {
            _paras.Add(poPara);
        }

        public PropertyDescriptor MakePara(string pcKind, string pcName, Type poOwnerType, string pcFieldName,
            string pcCaption, string pcDefault, string pcDescription, string pcEventName)
        {
            FieldInfo loField = poOwnerType.GetField(pcFieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return new ValuePara(pcName, loField, pcCaption, pcDefault, pcDescription, pcKind == ReadOnlyCom);
        }

        private class ValuePara : PropertyDescriptor
        {
            private readonly FieldInfo _field;
            private readonly string _caption;
            private readonly string _default;
            private readonly string _description;
            private readonly bool _readOnly;

            public ValuePara(string pcName, FieldInfo poField, string pcCaption, string pcDefault, string pcDescription, bool plReadOnly)
                : base(pcName, null)
            {
                _field = poField;
                _caption = pcCaption;
                _default = pcDefault;
                _description = pcDescription;
                _readOnly = plReadOnly;
            }

            public override string DisplayName { get { return _caption; } }
            public override string Description { get { return _description; } }
            public override Type ComponentType { get { return _field.DeclaringType; } }
            public override Type PropertyType { get { return _field.FieldType; } }
            public override bool IsReadOnly { get { return _readOnly; } }

            public override object GetValue(object component)
            {
                return _field.GetValue(component);
            }

            public override void SetValue(object component, object value)
            {
                _field.SetValue(component, value);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool CanResetValue(object component)
            {
                return !_readOnly && !Equals(GetValue(component), _default);
            }

            public override void ResetValue(object component)
            {
                SetValue(component, _default);
            }

            public override bool ShouldSerializeValue(object component)
            {
                return !Equals(GetValue(component), _default);
            }
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(null);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return new PropertyDescriptorCollection(_paras.ToArray());
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }
        AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
    }
}
