/*
 * Base for locally stored data, holding its file and dirty and delete flags, none of them
 * serialized.
 */
using System;
using System.IO;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class LocalDataBase
    {
        [NonSerialized] public FileInfo LocalFileInfo;
        [NonSerialized] public bool _dirtyFlag = false;
        [NonSerialized] public bool _deleteFlag = false;

    }

}
