/*
 * Holds two helpers. One compresses and decompresses byte arrays and UTF-8 strings as raw Deflate.
 * The other is a list of objects of a shared base type that Unity can serialize even when items
 * have different concrete types. The list stores each item as its full type name plus
 * Base64-encoded JsonUtility text, and after deserialization it rebuilds instances from those
 * pairs. Items that fail in either direction are skipped.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.IO;
using UnityEngine;



namespace Mivador{
	public class ZipUtil
	{
		public static byte[] CompressString2Bytes(string content)
		{
			return CompressBytes(System.Text.Encoding.UTF8.GetBytes(content));
		}

		/// <summary>
		/// Any failure is swallowed and returns null.
		/// </summary>
		public static byte[] CompressBytes(byte[] content)
		{
			byte[] result = null;
    	    try
	    	{	    		
	    		using (MemoryStream msUncompressed = new MemoryStream(content))
	    		{
	    			using (MemoryStream msCompressed = new MemoryStream())
		    		{
		    			// leaveOpen true keeps msCompressed usable after the Deflate stream is
		    			// disposed. Disposing flushes the final block, so ToArray must come after
		    			// this inner using.
		    			using (DeflateStream d = new DeflateStream(msCompressed,CompressionLevel.Fastest,true))
		    			{
		    				msUncompressed.CopyTo(d);
		    			}
		    			result = msCompressed.ToArray();
		    		}
	    		}	    
	    	}
	    	catch{}
	    	return result;
		}
    

		public static string DecompressBytes2String(byte[] content)
		{
			return System.Text.Encoding.UTF8.GetString(DecompressBytes(content));
		}

		public static byte[] DecompressBytes(byte[] content)
		{
			byte[] result = null;
	    	try{
	    		// Expects raw Deflate data with no zlib or gzip header, matching what
	    		// CompressBytes writes.
	    		using (DeflateStream d = new DeflateStream(new MemoryStream(content),CompressionMode.Decompress))
	    		{
	    			using (MemoryStream msDecompressed = new MemoryStream())
	    			{
	    				d.CopyTo(msDecompressed);
	    				result = msDecompressed.ToArray();
	    			}
	    		}
	    	}
	    	catch{}
	    	return result;
		}

	}


	public class SerializationMiscList<TBase>: ISerializationCallbackReceiver
    where TBase:class,new(){
        [SerializeField]
        protected List<string> _listClassName = new List<string>();
        [SerializeField]
        protected List<string> _listJsonText = new List<string>();
        [System.NonSerialized]
        public List<TBase> ListObjects = new List<TBase>();

		/// <summary>
		/// Shares the source's item references rather than cloning the items.
		/// </summary>
		public virtual void CopyData(SerializationMiscList<TBase> source)
		{
			ListObjects.Clear();
			ListObjects.AddRange(source.ListObjects);
		}
		public virtual void Add(TBase obj)
		{
			// Ignores null and items already in the list, so each reference appears once.
			if(obj == null || ListObjects.Contains(obj))
				return;
			ListObjects.Add(obj);
		}
		public virtual void Remove(TBase obj)
		{
			if(obj == null)
				return;
			ListObjects.Remove(obj);
		}

		#region  ISerializationCallbackReceiver

        /// <summary>
        /// 序列化时调用
        /// </summary>
        public void OnBeforeSerialize()
        {
            _listClassName.Clear();
            _listJsonText.Clear();
            foreach (var item in ListObjects)
            {
                if (item == null)
                    continue;
                try{
                    var className = item.GetType().FullName;
                    var json = JsonUtility.ToJson(item);
                    // Encoding.Default is used here and in OnAfterDeserialize, so both directions
                    // must run with the same default encoding.
                    var jsonBase64 = System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(json));
                    _listClassName.Add(className);
                    _listJsonText.Add(jsonBase64);
                }catch{
                    continue;
                }
            }
        }
        /// <summary>
        /// 反序列化时调用
        /// </summary>
        public void OnAfterDeserialize()
        {
            ListObjects = new List<TBase>();
            for (int i = 0, length = _listClassName.Count; i < length; i++)
            {
                try
                {
                    var className = _listClassName[i];
                    // The type is looked up by full name in the assembly of this list's runtime
                    // type. A type that does not resolve there makes this line throw, and the
                    // catch skips the item.
                    var jsonText = JsonUtility.FromJson(System.Text.Encoding.Default.GetString(System.Convert.FromBase64String(_listJsonText[i])),System.Type.GetType(className + "," + this.GetType().Assembly.FullName));
                    // An object that is not a TBase becomes null from the cast and is dropped.
                    TBase item = jsonText as TBase;
                    if(item != null)
                        ListObjects.Add(item);
                }catch{
                    continue;
                }
            }
        }

        #endregion
        
	}
}
