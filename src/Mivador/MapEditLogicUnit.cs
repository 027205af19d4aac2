/*
 * Holds a logic unit's named, typed parameters and converts them to and from save strings. Awake
 * indexes ListParams by name. Each UnitParamItem then holds either a direct value or a
 * MapEditParamUnit it refers to: reads follow that reference, while writes either replace it or
 * write through it. The generic setters accept a value only when its compile-time type matches the
 * parameter's EnumParamType. LogicUnitSaveData links saved units by index into a process's unit
 * list; RebuildReference resolves those indexes to objects, and UpdatePointer turns the objects
 * back into indexes.
 */
using Mivador.Unit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Mivador
{
    public class MapEditLogicUnit : MonoBehaviour
    {
        public EnumLogicUnitType UnitTpe;
        public bool UserAssignUnitID;

        public string UnitID;
        [NonSerialized]
        public int UnitIndex = 0;

        [Header("单元描述")]
        public string UnitTitle;
        public string UnitDescription;

        public BoltFunctionTrigger Trigger;

        [Header("单元变量列表")]
        public List<UnitParamItem> ListParams;
        /// <summary>
        /// Name-to-parameter index built in Awake; while it is null, the getters and typed setters
        /// return null or false.
        /// </summary>
        private Dictionary<string, UnitParamItem> _dictCache;

        /// <summary>
        /// Copies every direct value from the other unit into same-named parameters here, skipping
        /// parameters that are references on the source and ignoring names absent here.
        /// overrideReference defaults to true, so a reference on this side is replaced by the plain
        /// value.
        /// </summary>
        public void CopyVariablesFrom(MapEditLogicUnit unit)
        {
            if(unit == null)
            {
                return;
            }

            foreach(var param in unit.ListParams)
            {
                if (param.IsParamReference)
                {
                    continue;
                }
                this.SetParamValue(param.ParamName, param.ParamValue);
            }
        }

        private void Awake()
        {
            _dictCache = new Dictionary<string, UnitParamItem>();
            foreach(var param in ListParams)
            {
                // Parameter names must be unique: Dictionary.Add throws on a duplicate, and the
                // trigger lookup below then does not run.
                _dictCache.Add(param.ParamName, param);
            }

            // A trigger found on the same object is linked back to this unit; a trigger assigned
            // in the inspector is left as it is.
            if (Trigger == null)
            {
                Trigger = GetComponent<BoltFunctionTrigger>();
                if (Trigger != null)
                {
                    Trigger.LogicUnit = this;
                }
            }
        }

        /// <summary>
        /// Returns the direct value, or the referenced unit's current value for a reference
        /// parameter; unknown names, calls before Awake and a reference whose value is not a
        /// MapEditParamUnit all give null.
        /// </summary>
        public object GetParamValue(string paramName)
        {
            if(_dictCache == null) // 可能没Init
            {
                return null;
            }
            if (_dictCache.TryGetValue(paramName, out var param))
            {
                if (param.IsParamReference)
                {
                    var paramUnit = param.ParamValue as MapEditParamUnit;
                    if (paramUnit != null)
                    {
                        return paramUnit.GetValue();
                    }
                }
                else
                {
                    return param.ParamValue;
                }
            }
            return null;
        }
        /// <summary>
        /// Accepts the value only when typeof(T) is exactly the CLR type for the declared type,
        /// e.g. int for INT or Vector3Int for POSITION. Since T is fixed at compile time, passing 3
        /// to an INT parameter succeeds but 3f returns false; ABILITY and ROUTE parameters are
        /// never set through this method.
        /// </summary>
        public bool SetParamValue<T>(string paramName, T val, bool overrideReference = true)
        {
            if (_dictCache == null) // 可能没Init
            {
                return false;
            }
            var valTpe = typeof(T);


            if (_dictCache.TryGetValue(paramName, out var param))
            {
                switch (param.ParamType) 
                {
                    case EnumParamType.BOOL:
                        if (valTpe == typeof(bool))
                        {
                            // On success the value replaces any reference, unless
                            // overrideReference is false, in which case it is written into the
                            // referenced unit.
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.INT:
                        if (valTpe == typeof(int))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.STRING:
                        if (valTpe == typeof(string))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.FLOAT:
                        if (valTpe == typeof(float))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.POSITION:
                        if (valTpe == typeof(Vector3Int))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.TROOP:
                        if (valTpe == typeof(Troop))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.RANGE:
                        if (valTpe == typeof(Vector2))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;
                    case EnumParamType.SPAWN_DATA:
                        if (valTpe == typeof(TroopSpawnData))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same type check as SetParamValue to the element type, then stores the whole
        /// List&lt;T&gt; as the value, e.g. a List&lt;int&gt; on an INT parameter.
        /// </summary>
        public bool SetParamValueList<T>(string paramName, List<T> val, bool overrideReference = true)
        {
            if (_dictCache == null) // 可能没Init
            {
                return false;
            }
            var valTpe = typeof(T);


            if (_dictCache.TryGetValue(paramName, out var param))
            {
                switch (param.ParamType)
                {
                    case EnumParamType.BOOL:
                        if (valTpe == typeof(bool))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.INT:
                        if (valTpe == typeof(int))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.STRING:
                        if (valTpe == typeof(string))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.FLOAT:
                        if (valTpe == typeof(float))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.POSITION:
                        if (valTpe == typeof(Vector3Int))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.TROOP:
                        if (valTpe == typeof(Troop))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;

                    case EnumParamType.RANGE:
                        if (valTpe == typeof(Vector2))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;
                    case EnumParamType.SPAWN_DATA:
                        if (valTpe == typeof(TroopSpawnData))
                        {
                            return param.SetValue(val, overrideReference);
                        }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores any object with no type check; a call before Awake or any exception while storing
        /// is logged and gives false.
        /// </summary>
        public bool SetParamValue(string paramName, object val, bool overrideReference = true)
        {
            try
            {
                if (_dictCache.TryGetValue(paramName, out var param))
                {
                    return param.SetValue(val, overrideReference);
                }
            }
            catch(Exception e)
            {
                Debug.LogError(e);
            }

            return false;
        }

        /// <summary>
        /// Unknown names fall back to STRING; this accessor has no guard and requires Awake to have
        /// run.
        /// </summary>
        public EnumParamType GetParamType(string paramName)
        {
            if (_dictCache.TryGetValue(paramName, out var param))
            {
                return param.ParamType;
            }
            return EnumParamType.STRING;
        }

        /// <summary>
        /// Binds the parameter to a shared unit only when both declare the same EnumParamType; a
        /// null reference, a call before Awake or an unknown name gives false.
        /// </summary>
        public bool SetParamReference(string paramName, MapEditParamUnit reference)
        {
            if(reference == null)
            {
                return false;
            }
            if (_dictCache == null) // 可能没Init
            {
                return false;
            }
            if (_dictCache.TryGetValue(paramName, out var param))
            {
                if(param.ParamType != reference.ParamType)
                {
                    return false;
                }

                return param.SetReference(reference);
            }
            return false;
        }

        /// <summary>
        /// Parameters are saved in ListParams order, each as either a reference name or value text.
        /// </summary>
        public LogicUnitSaveData GetSaveData()
        {
            LogicUnitSaveData saveData = new LogicUnitSaveData ();
            saveData.UnitID = UnitID;
            foreach (var param in ListParams)
            {
                saveData.ListParamItems.Add(param.GetSaveData());
            }
            return saveData;
        }

    }

    /// <summary>
    /// One named parameter; when IsParamReference is set, ParamValue holds the MapEditParamUnit it
    /// refers to rather than a value.
    /// </summary>
    [System.Serializable]
    public class UnitParamItem
    {
        public string ParamName;
        public Sprite ParamIcon;
        [HideInInspector]
        public bool IsParamReference;

        public EnumParamType ParamType;

        public string ParamTitle;
        public string ParamDescription;

        public bool IsList;

        public object ParamValue;

        /// <summary>
        /// With overrideReference true, the value replaces whatever was stored and clears the
        /// reference flag. With false on a reference parameter, the value goes into the referenced
        /// unit instead, and this parameter stays a reference.
        /// </summary>
        public bool SetValue(object val, bool overrideReference = true)
        {
            if(!overrideReference && IsParamReference) // 如果不允许修改引用, 那么直接修改引用即可
            {
                return SetReferenceValue(val);
            }
            ParamValue = val;
            IsParamReference = false;
            return true;
        }

        public bool SetReference(MapEditParamUnit val)
        {
            if(val != null)
            {
                ParamValue = val;
                IsParamReference = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes into the referenced unit; returns false when the parameter is not a reference or
        /// its value is not a MapEditParamUnit.
        /// </summary>
        public bool SetReferenceValue(object val)
        {
            if(IsParamReference)
            {
                MapEditParamUnit paramUnit = ParamValue as MapEditParamUnit;
                if(paramUnit != null)
                {
                    paramUnit.SetValue(val);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Follows a reference before casting. The cast unboxes exactly, so a boxed int read as
        /// float throws InvalidCastException, and a reference parameter must hold a
        /// MapEditParamUnit or the lookup throws.
        /// </summary>
        public T GetValue<T>()
        {
            object target = ParamValue;
            if(IsParamReference)
            {
                target = (target as MapEditParamUnit).GetValue();
            }

            return (T)target;
        }
        /// <summary>
        /// Returns the raw stored object without following a reference, so for a reference
        /// parameter this is the MapEditParamUnit itself.
        /// </summary>
        public object GetValue()
        {
            return ParamValue;

        }
        /// <summary>
        /// Follows a reference, then converts using the parameter's type and list flag. When
        /// conversion fails and setDefault is true, the type's initial text is returned, e.g. "0"
        /// for an INT parameter holding a non-int.
        /// </summary>
        public string GetValueStr(bool setDefault = false)
        {
            object target = ParamValue;
            if (IsParamReference)
            {
                target = (target as MapEditParamUnit).GetValue();
            }


            var valStr = LogicUnitUtilities.ValueToStr(target, ParamType, IsList, out var success);
            if (!success && setDefault)
            {
                valStr = LogicUnitUtilities.GetInitValueStr(ParamType);
            }

            return valStr;
        }

        public string GetReferenceName()
        {
            if (IsParamReference)
            {
                return (ParamValue as MapEditParamUnit).ParamName;
            }
            return "";
        }

        /// <summary>
        /// Reference parameters save only the referenced unit's name. Direct values save their
        /// text, so a value that cannot be converted is saved as its type's initial text.
        /// </summary>
        public ParamItemSaveData GetSaveData()
        {
            ParamItemSaveData saveData = new ParamItemSaveData();
            saveData.ParamName = ParamName;
            saveData.IsParamReference = IsParamReference;
            if(IsParamReference) // 参数传递
            {
                saveData.ParamValue = GetReferenceName();
            }
            else // 直接写入值
            {
                saveData.ParamValue = GetValueStr(true);
            }
            return saveData;
        }


    }

    /// <summary>
    /// Saved form of one logic unit: ListUnitPointer holds indexes of following units in the owning
    /// process's ListLogicUnits, and the non-serialized fields are runtime links built from those
    /// indexes.
    /// </summary>
    [System.Serializable]
    public class LogicUnitSaveData
    {
        public string UnitID;
        public List<int> ListUnitPointer;
        [NonSerialized]
        public List<LogicUnitSaveData> ListUnitPointerReference;
        [NonSerialized]
        public LogicUnitSaveData PreviousUnit;
        [NonSerialized]
        public bool ReferenceUpdated;
        [NonSerialized]
        public MapEditLogicUnit Instance;

        public List<ParamItemSaveData> ListParamItems;

        /// <summary>
        /// Copies the ID, pointer indexes and parameter items; runtime links and the instance are
        /// not carried over, so the copy starts with empty links.
        /// </summary>
        public LogicUnitSaveData Duplicate()
        {
            var newData = new LogicUnitSaveData();
            newData.UnitID = UnitID;
            newData.ListUnitPointer = new List<int>(ListUnitPointer);

            foreach(var pram in ListParamItems)
            {
                newData.ListParamItems.Add(pram.Duplicate());
            }

            return newData;
        }

        /// <summary>
        /// Lists are created here so that Duplicate and GetSaveData can add to them directly.
        /// </summary>
        public LogicUnitSaveData()
        {
            ListParamItems = new List<ParamItemSaveData>();
            ListUnitPointerReference = new List<LogicUnitSaveData>();
            ListUnitPointer = new List<int>();
        }

        // 更新reference + 前置unit
        public void RebuildReference(LogicUnitProcessSaveData currentProcess)
        {
            // Resolves each index against the process's list, and an index outside that list
            // throws; e.g. pointers [2, 5] give units 2 and 5.
            ListUnitPointerReference = new List<LogicUnitSaveData>();
            foreach (int index in ListUnitPointer)
            {
                ListUnitPointerReference.Add(currentProcess.ListLogicUnits[index]);
            }


            // Each pointed-to unit records this one as its predecessor; if several units point at
            // the same one, the last to rebuild wins.
            foreach (var unitPointer in ListUnitPointerReference)
            {
                unitPointer.PreviousUnit = this;
            }

            ReferenceUpdated = true;
        }
        /// <summary>
        /// Recomputes indexes from the linked objects' current positions, e.g. [2, 5] becomes [3,
        /// 6] after one unit is inserted at the front; a unit no longer in the list gives -1.
        /// </summary>
        public void UpdatePointer(LogicUnitProcessSaveData currentProcess)
        {
            ListUnitPointer = new List<int>();
            foreach (var unit in ListUnitPointerReference)
            {
                ListUnitPointer.Add(currentProcess.ListLogicUnits.IndexOf(unit));
            }

        }
    }
    /// <summary>
    /// Saved text of one parameter: a value string, or the referenced unit's name when
    /// IsParamReference is set.
    /// </summary>
    [System.Serializable]
    public class ParamItemSaveData
    {
        public string ParamName;
        public string ParamValue; // 输入的参数值
        public bool IsList;
        public bool IsParamReference;

        public ParamItemSaveData Duplicate()
        {
            var newData = new ParamItemSaveData();
            newData.ParamName = ParamName;
            newData.ParamValue = ParamValue;
            newData.IsParamReference = IsParamReference;

            return newData;
        }
    }

    /// <summary>
    /// Converts parameter values to and from strings by EnumParamType; single values use plain
    /// text, and lists use a JSON-serialized ValueListWrapper.
    /// </summary>
    public class LogicUnitUtilities
    {
        /// <summary>
        /// Default text for a new parameter: "false", "0", "0,0,0" for POSITION, "0,0" for RANGE,
        /// and empty for STRING, TROOP, SPAWN_DATA and any type not listed.
        /// </summary>
        public static string GetInitValueStr(EnumParamType pt)
        {
            string str = "";
            switch (pt)
            {
                case EnumParamType.BOOL:
                    str = "false";
                    break;
                case EnumParamType.INT:
                case EnumParamType.FLOAT:
                    str = "0";
                    break;
                case EnumParamType.POSITION:
                    str = Vector2Str(Vector3Int.zero);
                    break;
                case EnumParamType.STRING:
                case EnumParamType.TROOP:
                case EnumParamType.SPAWN_DATA:
                    str = "";
                    break;
                case EnumParamType.RANGE:
                    str = Vector2Str(Vector2.zero);
                    break;
            }
            return str;
        }

        /// <summary>
        /// Writes x, y and z separated by commas, e.g. (3,0,7) becomes "3,0,7".
        /// </summary>
        public static string Vector2Str(Vector3Int vec)
        {
            return vec.x.ToString() + "," + vec.y.ToString() + "," + vec.z.ToString();
        }
        /// <summary>
        /// Uses the invariant culture, so a fraction is always written with a dot, e.g. (1.5, 2)
        /// becomes "1.5,2", which Str2Vector2 reads back.
        /// </summary>
        public static string Vector2Str(Vector2 vec)
        {
            return vec.x.ToString(CultureInfo.InvariantCulture) + "," + vec.y.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Two parts fill x and z and leave y at 0, e.g. "3,7" gives (3,0,7); three parts fill x, y
        /// and z. Fewer than two parts, or a part that is not an integer, throws.
        /// </summary>
        public static Vector3Int Str2Vector(string val)
        {
            string[] strs = val.Split(",", StringSplitOptions.None);
            Vector3Int vec = new Vector3Int(0, 0, 0);
            vec.x = int.Parse(strs[0]);
            if (strs.Length == 2)
            {
                vec.z = int.Parse(strs[1]);
            }
            else
            {
                vec.y = int.Parse(strs[1]);
                vec.z = int.Parse(strs[2]);
            }
            return vec;
        }

        /// <summary>
        /// Reads two invariant-culture floats; extra parts are ignored, and fewer than two throw.
        /// </summary>
        public static Vector2 Str2Vector2(string val)
        {
            string[] strs = val.Split(",", StringSplitOptions.None);
            Vector2 vec = new Vector2(0, 0);
            vec.x = float.Parse (strs[0], CultureInfo.InvariantCulture);
            vec.y = float.Parse(strs[1], CultureInfo.InvariantCulture);
            return vec;
        }

        #region paramConvert
        public static object ValueFromStr(string val, EnumParamType paramType, bool isList, out bool success)
        {
            if (isList)
            {
                return ValueListFromStr(val, paramType, out success);
            }
            else
            {
                return ValueFromStr(val, paramType, out success);
            }
        }
        /// <summary>
        /// Parse errors are caught and reported as success false with a null result, as is any type
        /// without a case here, such as TROOP. FLOAT uses the current culture, matching the text
        /// ValueToStr writes, and BOOL accepts "True" as bool.ToString produces it.
        /// </summary>
        public static object ValueFromStr(string val, EnumParamType paramType, out bool success)
        {
            try
            {
                success = true;
                switch (paramType)
                {
                    case EnumParamType.BOOL:
                        {
                            return bool.Parse(val);
                        }
                    case EnumParamType.FLOAT:
                        return float.Parse(val);
                    case EnumParamType.INT:
                        return int.Parse(val);
                    case EnumParamType.POSITION:
                        return Str2Vector(val);
                    case EnumParamType.STRING:
                        return val;
                    case EnumParamType.RANGE:
                        return Str2Vector2 (val);
                    case EnumParamType.SPAWN_DATA:
                        // SPAWN_DATA text is JSON for the spawn item, which is placed in a new
                        // TroopSpawnData asset and then restored.
                        var tppw = ScriptableObject.CreateInstance<TroopSpawnData>();
                        tppw._Item = JsonUtility.FromJson<TroopSpawnDataItem>(val);
                        tppw._Item.RestoreUnitData(); // troop转储
                        return tppw;
                    case EnumParamType.ABILITY:
                        return JsonUtility.FromJson<AbilitySaveData>(val);
                    case EnumParamType.ROUTE:
                        return JsonUtility.FromJson<CustomWaypointParamData>(val);
                }

            }
            catch
            {

            }
            success = false;
            return null;
        }

        /// <summary>
        /// Parses the JSON wrapper and rejects it outright if its stored type differs from the one
        /// requested. Each element that fails is dropped but makes the overall result false, e.g.
        /// INT items "1", "x" and "3" give [1, 3] with success false.
        /// </summary>
        public static List<object> ValueListFromStr(string val, EnumParamType paramType, out bool success)
        {
            List<object> retlist = new List<object>();

            try
            {
                var paramlist = JsonUtility.FromJson<ValueListWrapper>(val);
                success = true;
                if (paramType != paramlist.ParamType)
                {
                    success = false;
                    return retlist;
                }
                foreach( var pvalue in paramlist.ValList)
                {
                    var pp = ValueFromStr(pvalue, paramType, out var lsuccess);
                    if (lsuccess)
                    {
                        retlist.Add(pp);
                    }

                    success = success & lsuccess;
                }
                return retlist;

            }
            catch
            {

            }

            success = false;
            return retlist;

        }

        #endregion


        #region classConvert
        /// <summary>
        /// A value that is not an IList, including null, fails with empty text.
        /// </summary>
        public static string ValueToStr(object val, EnumParamType paramType, bool isList, out bool success)
        {
            if (isList)
            {
                return ValueListToStr((val as IList), paramType, out success);
            }
            else
            {
                return ValueToStr(val, paramType, out success);
            }
        }
        /// <summary>
        /// Casts unbox exactly, so a value of the wrong type throws, is logged, and yields empty
        /// text with success false. STRING uses as, so a non-string gives null while still
        /// succeeding, and TROOP always saves empty text.
        /// </summary>
        public static string ValueToStr(object val, EnumParamType paramType, out bool success)
        {
            try
            {
                success = true;
                switch (paramType)
                {
                    case EnumParamType.BOOL:
                        return ((bool)val).ToString();
                    case EnumParamType.FLOAT:
                        return ((float)val).ToString();
                    case EnumParamType.INT:
                        return ((int)val).ToString();
                    case EnumParamType.POSITION:
                        return Vector2Str((Vector3Int)val);
                    case EnumParamType.STRING:
                        return val as string;
                    case EnumParamType.TROOP:
                        return "";
                    case EnumParamType.RANGE:
                        return Vector2Str((Vector2)val);
                    case EnumParamType.SPAWN_DATA:
                        var pd = ((TroopSpawnData)val).Item;
                        pd.SerializeInit();
                        return JsonUtility.ToJson(pd);
                    case EnumParamType.ABILITY:
                    case EnumParamType.ROUTE:
                        return JsonUtility.ToJson(val);
                }

            }
            catch (Exception e)
            {
                Debug.LogError(e);

            }
            success = false;
            return "";
        }

        /// <summary>
        /// Converts each element on its own: failures are left out and make success false, and the
        /// result is the wrapper serialized as JSON together with its type.
        /// </summary>
        public static string ValueListToStr(IList val, EnumParamType paramType, out bool success)
        {
            if(val == null)
            {
                success = false;
                return "";
            }

            ValueListWrapper vlw = new ValueListWrapper(paramType);

            success = true;
            foreach( var ob in val)
            {
                var sob = ValueToStr(ob, paramType, out var lsuccess);
                success = success & lsuccess;
                if(lsuccess)
                {
                    vlw.Add(sob);
                }
            }

            return JsonUtility.ToJson(vlw);
        }
        #endregion
    }

    /// <summary>
    /// JSON container for list values, holding the element type plus each element's text.
    /// </summary>
    [System.Serializable]
    public class ValueListWrapper
    {
        public EnumParamType ParamType;
        public List<string> ValList = new List<string>();

        public ValueListWrapper(EnumParamType paramType)
        {
            ParamType = paramType;
        }
        /// <summary>
        /// Null text is skipped without notice, so a null STRING element, which ValueToStr converts
        /// with success, is dropped from the saved list.
        /// </summary>
        public void Add(string val)
        {
            if(val == null)
            {
                return;
            }
            if(ValList == null)
            {
                ValList = new List<string>();
            }
            ValList.Add(val);
        }
    }
}
