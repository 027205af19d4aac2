/*
 * Reads, writes, lists and deletes the map editor's saved files under
 * Application.persistentDataPath, with its own folder, name prefix and extension for each kind of
 * data. Unit, set and map objects are turned into JSON with JsonUtility, and the private SaveData
 * overloads then write that JSON string through BinaryFormatter; loading reverses this through
 * GetData and JsonUtility.FromJson. Each loaded or newly saved object keeps its FileInfo in
 * LocalFileInfo, later saves of the same object overwrite that file, and deletes go through it.
 * Failures are logged with Debug and come back as null or false rather than as exceptions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditSaveDataMgr : Singleton<MapEditSaveDataMgr>
    {
        private MapEditSaveDataMgr()
        {

        }

        public static readonly string _MapDataPath = "/MapEditor/MapData/";
        public static readonly string _MapDataExtension = ".sws";
        public static readonly string _MapDataPrefix = "Map_";

        public static readonly string _UnitDataPath = "/MapEditor/UnitData/";
        public static readonly string _UnitDataExtension = ".tu";
        public static readonly string _UnitDataPrefix = "UNIT_";

        /// <summary>
        /// Sets share the unit folder, so GetAllUnitData and GetAllSetData scan the same directory
        /// and tell the two kinds apart only by extension.
        /// </summary>
        public static readonly string _SetDataPath = "/MapEditor/UnitData/";
        public static readonly string _SetDataExtension = ".set";
        public static readonly string _SetDataPrefix = "SET_";

        public static readonly string _CampaignDataPath = "/MapEditor/CampaignData/";
        public static readonly string _CampaignDataExtension = ".camp";
        public static readonly string _CampaignDataPrefix = "CAMP_";


        #region Get data list
        public string MapDataPath
        {
            // Built on every read from persistentDataPath plus the relative folder, which ends in
            // a slash, so file names are appended directly.
            get { return Application.persistentDataPath + _MapDataPath; }
        }

        public string UnitDataPath
        {
            get { return Application.persistentDataPath + _UnitDataPath; }
        }

        public string SetDataPath
        {
            get { return Application.persistentDataPath + _SetDataPath; }
        }

        public string CampaignDataPath
        {
            get { return Application.persistentDataPath + _CampaignDataPath; }
        }

        public List<FileInfo> GetAllUnitData()
        {
            List<FileInfo> list = new List<FileInfo>();
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(UnitDataPath);
                // The pattern matches by extension; a missing folder makes GetFiles throw
                // DirectoryNotFoundException, which is logged and leaves the list empty.
                list.AddRange(dInfo.GetFiles("*" + _UnitDataExtension));
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return list;
        }

        public List<FileInfo> GetAllSetData()
        {
            List<FileInfo> list = new List<FileInfo>();
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(SetDataPath);
                list.AddRange(dInfo.GetFiles("*" + _SetDataExtension));
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return list;
        }

        public List<FileInfo> GetAllMapData()
        {
            List<FileInfo> list = new List<FileInfo>();
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(MapDataPath);
                // Same pattern as the unit listing: no map folder yet means an empty list, not an
                // error.
                list.AddRange(dInfo.GetFiles("*" + _MapDataExtension));
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return list;
        }

        public List<FileInfo> GetAllCampaignData()
        {
            List<FileInfo> list = new List<FileInfo>();
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(CampaignDataPath);
                list.AddRange(dInfo.GetFiles("*" + _CampaignDataExtension));
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return list;
        }
        #endregion


        #region Unit Data
        /// <summary>
        /// Returns the FileInfo written, or null for a null unit or a failed write. Once a unit has
        /// LocalFileInfo, the fileName argument and the computed fullPath are ignored.
        /// </summary>
        public FileInfo SaveUnitData(CustomUnitData data, string fileName = null)
        {
            if (data == null)
                return null;

            //init element before serializing data
            data.SerializeInit();


            if (string.IsNullOrEmpty(fileName))
            {
                // Example: UnitID 7 gives UNIT_7, saved as UNIT_7.tu in UnitDataPath.
                fileName = _UnitDataPrefix + data.UnitID;
            }
            string fullPath = UnitDataPath + fileName + _UnitDataExtension;

            try
            {
                // A failure here is only logged; the write below then fails on its own and returns
                // null.
                if (!Directory.Exists(UnitDataPath))
                {
                    DirectoryInfo dirInfo = Directory.CreateDirectory(UnitDataPath);
                    Debug.Log("Successful create unit data path: " + dirInfo.FullName);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }


            string json = JsonUtility.ToJson(data);
            // The existing file takes priority over fullPath, so a new fileName has no effect once
            // the unit has been saved or loaded.
            if (data.LocalFileInfo != null)
            {
                FileInfo res = data.LocalFileInfo;
                if (SaveData(json, res))
                {
                    return res;
                }
                else
                {
                    return null;
                }
            }

            FileInfo info = SaveData(json, fullPath);
            // Stored even when it is null, so after a failed first save the unit has no file and
            // the next save tries the new path again.
            data.LocalFileInfo = info;
            return info;
        }

        /// <summary>
        /// Same flow as SaveUnitData, but for sets: the default name comes from SetID, and no
        /// SerializeInit step runs.
        /// </summary>
        public FileInfo SaveSetData(CustomUnitSetData data, string fileName = null)
        {
            if (data == null)
                return null;

            if (string.IsNullOrEmpty(fileName))
            {
                fileName = _SetDataPrefix + data.SetID;
            }
            string fullPath = SetDataPath + fileName + _SetDataExtension;

            try
            {
                if (!Directory.Exists(SetDataPath))
                {
                    DirectoryInfo dirInfo = Directory.CreateDirectory(SetDataPath);
                    Debug.Log("Successful create unit data path: " + dirInfo.FullName);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }


            string json = JsonUtility.ToJson(data);
            if (data.LocalFileInfo != null)
            {
                FileInfo res = data.LocalFileInfo;
                if (SaveData(json, res))
                {
                    return res;
                }
                else
                {
                    return null;
                }
            }

            FileInfo info = SaveData(json, fullPath);
            data.LocalFileInfo = info;
            return info;
        }

        public CustomUnitData GetUnitData(FileInfo info)
        {
            // GetData already yields a string or null; an empty or unreadable file returns null
            // here without calling FromJson.
            string json = GetData(info) as string;
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            CustomUnitData data = JsonUtility.FromJson<CustomUnitData>(json);
            if (data != null)
            {
                // Remembering the file makes a later SaveUnitData overwrite this same file instead
                // of creating a new one.
                data.LocalFileInfo = info;
                data.UnitEquipment.Init();
                data.UpdateAbilityData();
            }
            return data;
        }

        public CustomUnitSetData GetSetData(FileInfo info)
        {
            string json = GetData(info) as string;
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            CustomUnitSetData data = JsonUtility.FromJson<CustomUnitSetData>(json);
            if (data != null)
            {
                data.LocalFileInfo = info;
            }
            return data;
        }

        /// <summary>
        /// Without LocalFileInfo nothing is touched and false is returned. LocalFileInfo is kept
        /// after deletion, so saving the same object again recreates the file at the same path.
        /// </summary>
        public bool DeleteUnitData(CustomUnitData data)
        {
            if (data.LocalFileInfo != null)
            {
                return DeleteData(data.LocalFileInfo);
            }
            return false;
        }

        public bool DeleteSetData(CustomUnitSetData data)
        {
            if (data.LocalFileInfo != null)
            {
                return DeleteData(data.LocalFileInfo);
            }
            return false;
        }
        #endregion



        #region MapData

        /// <summary>
        /// Save map data, if data has already had a fileName, new fileName will be ignored
        /// </summary>
        public FileInfo SaveMapData(WFCTiledMapData data, string fileName = null)
        {
            if (data == null)
                return null;

            try
            {
                if (!Directory.Exists(MapDataPath))
                {
                    DirectoryInfo dirInfo = Directory.CreateDirectory(MapDataPath);
                    Debug.Log("Successful create map data path: " + dirInfo.FullName);
                }
            }
            catch(Exception e)
            {
                Debug.LogError(e);
            }


            string json = JsonUtility.ToJson(data);
            // A map that already has a file is overwritten in place.
            if(data.LocalFileInfo != null)
            {
                //map modify save
                bool succeeded = SaveData(json, data.LocalFileInfo);
                return succeeded ? data.LocalFileInfo : null;
            }
            else
            {
                //new map save
                if (string.IsNullOrEmpty(fileName))
                {
                    // With no name given, the name is the prefix plus the local time to the
                    // second. If that file exists, the time moves on one second at a time until
                    // HasMapData finds no file, so two saves within the same second get
                    // consecutive names.
                    DateTime dateTime = DateTime.Now;
                    string format = "yyyyMMdd_HHmmss";
                    while (HasMapData(dateTime.ToString(format)))
                    {
                        dateTime = dateTime.AddSeconds(1);
                    }
                    fileName = _MapDataPrefix + dateTime.ToString(format);
                }
                // A caller-supplied fileName is used as is, without the prefix, and File.Create
                // overwrites any file already at that path.
                string fullPath = MapDataPath + fileName + _MapDataExtension;
                FileInfo info = SaveData(json, fullPath);
                data.LocalFileInfo = info;
                return info;
            }


        }

        public WFCTiledMapData GetMapData(FileInfo info)
        {
            string json = GetData(info) as string;
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            WFCTiledMapData data = JsonUtility.FromJson<WFCTiledMapData>(json);
            if (data != null)
            {
                data.TexThumbnail.Init();
                data.LocalFileInfo = info;
            }
            return data;
        }

        /// <summary>
        /// Takes the bare name, without prefix or extension, and adds both, so it matches the
        /// timestamp names tried in SaveMapData.
        /// </summary>
        public bool HasMapData(string fileName)
        {
            return File.Exists(MapDataPath + _MapDataPrefix + fileName + _MapDataExtension);
        }

        public bool DeleteMapData(WFCTiledMapData data)
        {
            if (data.LocalFileInfo != null)
            {
                return DeleteData(data.LocalFileInfo);
            }
            return false;
        }
        #endregion

        #region CampaignData
        /// <summary>
        /// Campaign data arrives as a ready string and is written unchanged. An empty name falls
        /// back to one fixed file name, so such saves overwrite each other. No FileInfo is kept on
        /// any object.
        /// </summary>
        public FileInfo SaveCampaignData(string data, string fileName)
        {
            if (string.IsNullOrEmpty(data))
                return null;

            if(string.IsNullOrEmpty(fileName))
            {
                fileName = _CampaignDataPrefix + "Data";
            }
            string fullPath = CampaignDataPath + fileName + _CampaignDataExtension;

            try
            {
                if (!Directory.Exists(CampaignDataPath))
                {
                    DirectoryInfo dirInfo = Directory.CreateDirectory(CampaignDataPath);
                    Debug.Log("Successful create campaign data path: " + dirInfo.FullName);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }

            return SaveData(data, fullPath);
        }

        /// <summary>
        /// Returns the stored string, or null when the file is empty or could not be read.
        /// </summary>
        public string GetCampaignData(FileInfo info)
        {
            string json = GetData(info) as string;
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            return json;
        }

        #endregion

        #region Save, Load, Delete data


        /// <summary>
        /// Creates or truncates the file and writes the object with BinaryFormatter; the callers
        /// pass their JSON string. Returns a FileInfo for the path on success, and null after
        /// logging when any step throws.
        /// </summary>
        private FileInfo SaveData(System.Object data, string fullPath)
        {
            FileInfo info = null;
            try
            {
                FileStream fs = File.Create(fullPath);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(fs, data);
                fs.Close();
                info = new FileInfo(fullPath);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return info;
            }
            return info;
        }

        private bool SaveData(System.Object data, FileInfo info)
        {
            try
            {
                // FileMode.Create truncates an existing file, so the new contents fully replace
                // the old ones.
                FileStream fs = File.Open(info.FullName, FileMode.Create);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(fs, data);
                fs.Close();

            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads one BinaryFormatter object from the file. Any exception, including a missing file
        /// or a type refused by StringOnlyBinder, is logged and gives null.
        /// </summary>
        private System.Object GetData(string fullPath)
        {
            System.Object obj = null;
            try
            {
                FileStream fs = File.OpenRead(fullPath);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new StringOnlyBinder();
                obj = bf.Deserialize(fs);
                fs.Close();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return obj;
        }

        private System.Object GetData(FileInfo info)
        {
            try
            {
                // A non-string result becomes null through the as cast, and a null info throws
                // inside the try and is caught, so callers only ever see a string or null.
                return GetData(info.FullName) as string;
            }
            catch { Debug.LogError("Get Data failed."); };
            return null;
        }

        /// <summary>
        /// Returns true whenever File.Delete does not throw, and that includes a path that had no
        /// file.
        /// </summary>
        private bool DeleteData(string fullPath)
        {
            bool value = false;
            try
            {
                File.Delete(fullPath);
                value = true;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return value;
        }

        private bool DeleteData(FileInfo info)
        {
            bool value = false;
            try
            {
                // FileInfo.Delete does not throw for a file that is already gone, so true means no
                // error occurred, not that a file was removed.
                info.Delete();
                value = true;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return value;
        }

        /// <summary>
        /// Saved files only hold a string; any other type in the stream is rejected
        /// </summary>
        private sealed class StringOnlyBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Called for every type name the formatter needs to resolve, and it always throws, so
            /// only content that needs no type binding deserializes; GetData catches the exception.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in data file: " + typeName);
            }
        }


        #endregion
    }
}
