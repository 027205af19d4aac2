/*
 * Serializable editor cursor modes; the zero value is Brush, while Default is 7.
 */
using System;
namespace Mivador {
    [Serializable]
    public enum EditorCursorDataTypeEnum {
        Brush,
        Place,
        Grab,
        Select_Range,
        Select_Single,
        Eraser,
        Insert,
        Default,
    }
}
