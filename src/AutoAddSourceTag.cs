/*
 * A component that only stores a list of tag strings.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///     把正在执行的脚本添加到数据库_Tag中
/// </summary>
public class AutoAddSourceTag : MonoBehaviour
{
    public List<string> ListTags;
}
