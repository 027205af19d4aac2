/*
 * Wraps values so that each real change raises an event carrying the old and new value. There is
 * one generic wrapper plus separate bool, int, float and string versions. Int and float stats are
 * stored as an original part plus an enhancement part, and their sum is the effective value.
 * Assign is the path that compares, stores and notifies, and the Value setter routes to it;
 * ValueWithoutNotify on the int and float wrappers writes the field directly. ProtoInclude tags on
 * EnhancedValue let the float and int subclasses be serialized through the base type.
 */
using ProtoBuf;

namespace Mivador{
	/// <summary>
	/// Only _theValue is marked as a proto member, so ID and any subscribers are not part of the
	/// protobuf contract.
	/// </summary>
	[ProtoContract]
	public class MivadorValueChangedNotify<T>
	{		
		[ProtoMember(1)]
        protected T _theValue;
        public string ID;
        public T Value
        {
            get { return _theValue; }
            set { Assign(value); }
        }
        /// <summary>
        /// Handlers receive (old, new) and run only when Assign sees a different value.
        /// </summary>
        public event System.Action<T, T> OnValueChanged;
        public static implicit operator T(MivadorValueChangedNotify<T> obj)
        {
            return obj._theValue;
        }
        public void ResetDelegate()
        {
            OnValueChanged = null;
        }
        public T Assign(T newValue)
        {
            // Equals is called on the new value, so a null reference-type value throws here. Equal
            // values return early without raising the event.
            if (newValue.Equals(_theValue))
                return _theValue;

            T oldValue = _theValue;
            _theValue = newValue;
            // The field is updated before handlers run, so a handler that reads Value sees the new
            // value.
            if(OnValueChanged!=null)
                OnValueChanged(oldValue, newValue);

            return _theValue;
        }

	}


    /// <summary>
    /// The bool, int, float and string classes repeat the generic logic with their own delegate
    /// types. Unlike the generic class, they carry no protobuf attributes and no ID.
    /// </summary>
    public class MivadorValueChangedNotifyBool
    {
    	public delegate void OnValueChangedType(bool a, bool b);

        protected bool _theValue;

        public bool Value
        {
            get { return _theValue; }
            set { Assign(value); }
        }

        public event OnValueChangedType OnValueChanged;

        /// <summary>
        /// The conversion dereferences obj, so converting a null wrapper throws.
        /// </summary>
        public static implicit operator bool(MivadorValueChangedNotifyBool obj)
        {
            return obj._theValue;
        }

        public void ResetDelegate()
        {
            OnValueChanged = null;
        }

        public bool Assign(bool newValue)
        {
            if (newValue == _theValue)
                return _theValue;

            var oldValue = _theValue;
            _theValue = newValue;
            if(OnValueChanged!=null)
                OnValueChanged(oldValue, newValue);

            return _theValue;
        }
    }
    public class MivadorValueChangedNotifyInt
    {
    	public delegate void OnValueChangedType(int a, int b);

        protected int _theValue;

        public int Value
        {
            get { return _theValue; }
            set { Assign(value); }
        }
        /// <summary>
        /// Bypasses Assign, so listeners are not told about writes made through this property.
        /// </summary>
        public int ValueWithoutNotify
        {
            get { return _theValue; }
            set { _theValue = value;}
        }

        public event OnValueChangedType OnValueChanged;

        public static implicit operator int(MivadorValueChangedNotifyInt obj)
        {
            return obj._theValue;
        }

        public void ResetDelegate()
        {
            OnValueChanged = null;
        }

        public int Assign(int newValue)
        {
            if (newValue == _theValue)
                return _theValue;

            var oldValue = _theValue;
            _theValue = newValue;
            if(OnValueChanged!=null)
                OnValueChanged(oldValue, newValue);

            return _theValue;
        }
    }
    public class MivadorValueChangedNotifyFloat
    {
    	public delegate void OnValueChangedType(float a, float b);

        protected float _theValue;
        public float Value
        {
            get { return _theValue; }
            set { Assign(value); }
        }

        public float ValueWithoutNotify
        {
            get { return _theValue; }
            set { _theValue = value; }
        }


        public event OnValueChangedType OnValueChanged;

        public static implicit operator float(MivadorValueChangedNotifyFloat obj)
        {
            return obj._theValue;
        }

        public void ResetDelegate()
        {
            OnValueChanged = null;
        }

        public float Assign(float newValue)
        {
            // Equality here is exact, so any difference in the last bit counts as a change. NaN
            // never equals itself, so assigning NaN raises the event every time.
            if (newValue == _theValue)
                return _theValue;

            var oldValue = _theValue;
            _theValue = newValue;
            if(OnValueChanged!=null)
                OnValueChanged(oldValue, newValue);

            return _theValue;
        }
    }

    public class MivadorValueChangedNotifyString
    {
    	public delegate void OnValueChangedType(string a, string b);

        protected string _theValue = "";
        public string Value
        {
            get { return _theValue; }
            set { Assign(value); }
        }

        public event OnValueChangedType OnValueChanged;

        public static implicit operator string(MivadorValueChangedNotifyString obj)
        {
            return obj._theValue;
        }

        public void ResetDelegate()
        {
            OnValueChanged = null;
        }

        public string Assign(string newValue)
        {
            // As in the generic class, a null newValue throws on Equals. The field starts as an
            // empty string, so the first comparison has a real string on the right.
            if (newValue.Equals(_theValue))
                return _theValue;

            string oldValue = _theValue;
            _theValue = newValue;

            if(OnValueChanged!=null)
                OnValueChanged(oldValue, newValue);

            return _theValue;
        }
    }

    [System.Serializable]
	[ProtoContract]
	[ProtoInclude(3, typeof(EnhancedFloatValue))]
	[ProtoInclude(4, typeof(EnhancedIntValue))]
	public class EnhancedValue<T>
	{		
		[ProtoMember(1)]
		public T Org;
		[ProtoMember(2)]
		public T Enhanced;

		/// <summary>
		/// This get-only auto-property is never assigned, so the base returns the default of T. The
		/// subclasses override it to return Org + Enhanced.
		/// </summary>
		public virtual T Value{ get; }
		public void SetOrg(T org)
		{
			Org = org;
		}

		public void SetEnhanced(T enhanced)
		{
			Enhanced = enhanced;
		}

		/// <summary>
		/// A null source leaves this object unchanged.
		/// </summary>
		public void CopyData(EnhancedValue<T> source)
		{
			if(source == null)
				return;
			Org = source.Org;
			Enhanced = source.Enhanced;
		}
	}


	[System.Serializable]
	[ProtoContract]
	public class EnhancedFloatValue:EnhancedValue<float>
	{
		public override float Value{ 
			get{
			// Org 10.5 with Enhanced 2 gives 12.5. The sum is recomputed on each read, so SetOrg
			// and SetEnhanced take effect at once.
			return Org + Enhanced;
		}}
		/// <summary>
		/// MemberwiseClone is shallow, but both fields are value types here, so the copy is
		/// independent.
		/// </summary>
		public EnhancedFloatValue Clone()
		{
			return MemberwiseClone() as EnhancedFloatValue;
		}

	}

	[System.Serializable]
	[ProtoContract]
	public class EnhancedIntValue:EnhancedValue<int>
	{		
		public override int Value{ 
			get{
			// Org 100 with Enhanced -15 gives 85.
			return Org + Enhanced;
		}}
		public EnhancedIntValue Clone()
		{
			return MemberwiseClone() as EnhancedIntValue;
		}
	}

	/// <summary>
	/// Keeps a struct inside a reference type, so every holder of the same wrapper sees changes to
	/// Value. The conversion reads the field at the moment it is called.
	/// </summary>
	public class MivadorValueWrapper<T> where T:struct
	{
		public T Value;
		public static implicit operator T(MivadorValueWrapper<T> source)
		{
			return source.Value;
		}
	}

}
