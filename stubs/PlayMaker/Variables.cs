// Stand-in for PlayMaker (HutongGames.PlayMaker): the FSM variable types actions take as parameters. A variable set to None (UseVariable with no name) is skipped by actions that check IsNone.
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public enum VariableType
    {
        GameObject,
    }

    public enum OwnerDefaultOption
    {
        UseOwner,
        SpecifyGameObject,
    }

    public abstract class NamedVariable
    {
        public string Name;
        public bool UseVariable;

        public bool IsNone
        {
            get { return UseVariable && string.IsNullOrEmpty(Name); }
        }
    }

    public class FsmBool : NamedVariable
    {
        public bool Value;
    }

    public class FsmFloat : NamedVariable
    {
        public float Value;

        public static implicit operator FsmFloat(float value)
        {
            return new FsmFloat { Value = value };
        }
    }

    public class FsmInt : NamedVariable
    {
        public int Value;
    }

    public class FsmString : NamedVariable
    {
        public string Value = "";
    }

    public class FsmGameObject : NamedVariable
    {
        public GameObject Value;
    }

    public class FsmVector3 : NamedVariable
    {
        public Vector3 Value;
    }

    public class FsmArray : NamedVariable
    {
        public object[] Values = new object[0];
    }

    public class FsmOwnerDefault
    {
        public OwnerDefaultOption OwnerOption;
        public FsmGameObject GameObject = new FsmGameObject();
    }
}
