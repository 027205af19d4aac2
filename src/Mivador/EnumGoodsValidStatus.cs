/*
 * Bit flags for goods status; VALID is zero, so HasFlag(VALID) is always true and VALID must be
 * tested by equality.
 */
using System;
namespace Mivador {
    [Flags]
    public enum EnumGoodsValidStatus {
        VALID = 0b_0000_0000,
        REMAIN_EMPTY = 0b_0000_0001,
        BUDGET_INSUFFICIENT = 0b_0000_0010,
        CAPACITY_FULL = 0b_0000_0100,

        OTHER = 0b_1000_0000,
    }
}
