// Stand-in for the Homebrew inspector attributes: Foldout groups fields in the inspector and does nothing else.
using System;
using UnityEngine;

namespace Homebrew
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FoldoutAttribute : PropertyAttribute
    {
        public FoldoutAttribute(string name, bool foldEverything = false)
        {
        }
    }
}
