/*
 * Provides 3D and 2D vector structs with double components, plus conversions to and from Unity's
 * float vectors. The 3D struct offers component-wise addition and subtraction, scaling by a
 * scalar, length and normalization, and a validity check across all components. Its swizzle
 * properties build a new vector by choosing x, y, z or zero for each slot.
 */
using UnityEngine;
using System;

namespace Mivador{
	/// <summary>
	/// A mutable value type whose fields can be set directly. Every operator and property returns a
	/// new value and leaves its operands unchanged.
	/// </summary>
	public struct Vector3Double
	{
	    public double x;
	    public double y;
	    public double z;
	    public Vector3Double(double x, double y, double z)
	    {
	        this.x = x;
	        this.y = y;
	        this.z = z;
	    }

	    /// <summary>
	    /// True only when IsValidDouble holds for all three components, so one failing component
	    /// makes the whole vector invalid.
	    /// </summary>
	    public bool isValid{
	        get{return x.IsValidDouble() && y.IsValidDouble() && z.IsValidDouble();}
	    }
	    public Vector3Double normalized
	    {
	        get
	        {
	            // Divides each component by the length: (3, 0, 4) has magnitude 5 and normalizes
	            // to (0.6, 0, 0.8). A zero-length vector divides 0 by 0, giving NaN in each
	            // component.
	            double num = magnitude;
	            return new Vector3Double(x / num, y / num,z / num);
	        }
	    }
	    /// <summary>
	    /// There is no vector-by-vector multiply and no scalar-on-the-left form, so write v * 2,
	    /// not 2 * v.
	    /// </summary>
	    public static Vector3Double operator +(Vector3Double v1, Vector3Double v2)
	    {
	        return new Vector3Double{
	            x = v1.x + v2.x,
	            y = v1.y + v2.y,
	            z = v1.z + v2.z
	        };
	    }
	    public static Vector3Double operator -(Vector3Double v1, Vector3Double v2)
	    {
	        return new Vector3Double{
	            x = v1.x - v2.x,
	            y = v1.y - v2.y,
	            z = v1.z - v2.z
	        };
	    }
	    /// <summary>
	    /// Dividing by zero follows double rules instead of throwing. Nonzero components become
	    /// infinities and zero components become NaN.
	    /// </summary>
	    public static Vector3Double operator /(Vector3Double v1, double denominator)
	    {
	        return new Vector3Double{
	            x = v1.x / denominator,
	            y = v1.y / denominator,
	            z = v1.z / denominator
	        };
	    }
	    public static Vector3Double operator *(Vector3Double v1, double multiplier)
	    {
	        return new Vector3Double{
	            x = v1.x * multiplier,
	            y = v1.y * multiplier,
	            z = v1.z * multiplier
	        };
	    }

	    /// <summary>
	    /// Casting to float rounds each component to about seven significant digits; 123456789.0
	    /// becomes 123456792. Values beyond float's range become infinity.
	    /// </summary>
	    public Vector3 ToVector3(){
	        return new Vector3((float)x,(float)y,(float)z);
	    }
	    /// <summary>
	    /// Widening from float is exact but keeps the float's own rounding, so 0.1f arrives as
	    /// 0.100000001490116.
	    /// </summary>
	    public static Vector3Double FromVector3(Vector3 v)
	    {
	        return new Vector3Double(v.x,v.y,v.z);
	    }

	    public double magnitude
	    {
	        get
	        {
	            // (1, 2, 2) gives a sqrMagnitude of 9 and a magnitude of 3.
	            return System.Math.Sqrt(this.sqrMagnitude);
	        }
	    }
	    public double sqrMagnitude
	    {
	        get
	        {
	            // Components above about 1.3e154 in size square past double's range, which makes
	            // the result infinity.
	            return x*x + y*y + z*z;
	        }
	    }
	    /// <summary>
	    /// Swizzles: each letter picks the component for one slot in order, and 0 puts zero there.
	    /// For (1, 2, 3), xzy is (1, 3, 2) and x0z is (1, 0, 3).
	    /// </summary>
	    public Vector3Double xxx
	    {
	        get
	        {
	            return new Vector3Double(x, x, x);
	        }
	    }
	    public Vector3Double xxy
	    {
	        get
	        {
	            return new Vector3Double(x,x,y);
	        }
	    }
	    public Vector3Double xxz
	    {
	        get
	        {
	            return new Vector3Double(x,x,z);
	        }
	    }
	    public Vector3Double xx0
	    {
	        get
	        {
	            return new Vector3Double(x,x,0);
	        }
	    }
	    public Vector3Double xyx
	    {
	        get
	        {
	            return new Vector3Double(x,y,x);
	        }
	    }
	    public Vector3Double xyy
	    {
	        get
	        {
	            return new Vector3Double(x,y,y);
	        }
	    }
	    /// <summary>
	    /// Returns this struct by value, so changing the result does not change the source.
	    /// </summary>
	    public Vector3Double xyz
	    {
	        get
	        {
	            return this;
	        }
	    }
	    /// <summary>
	    /// Keeps x and y and zeroes the third slot, so (1, 2, 3) gives (1, 2, 0).
	    /// </summary>
	    public Vector3Double xy0
	    {
	        get
	        {
	            return new Vector3Double(x,y,0);
	        }
	    }
	    public Vector3Double xzx
	    {
	        get
	        {
	            return new Vector3Double(x,z,x);
	        }
	    }
	    public Vector3Double xzy
	    {
	        get
	        {
	            return new Vector3Double(x,z,y);
	        }
	    }
	    public Vector3Double xzz
	    {
	        get
	        {
	            return new Vector3Double(x,z,z);
	        }
	    }
	    public Vector3Double xz0
	    {
	        get
	        {
	            return new Vector3Double(x,z,0);
	        }
	    }
	    public Vector3Double x0x
	    {
	        get
	        {
	            return new Vector3Double(x,0,x);
	        }
	    }
	    public Vector3Double x0y
	    {
	        get
	        {
	            return new Vector3Double(x,0,y);
	        }
	    }
	    public Vector3Double x0z
	    {
	        get
	        {
	            return new Vector3Double(x,0,z);
	        }
	    }
	    /// <summary>
	    /// Keeps only x in the first slot, so (4, 5, 6) gives (4, 0, 0).
	    /// </summary>
	    public Vector3Double x00
	    {
	        get
	        {
	            return new Vector3Double(x,0,0);
	        }
	    }
	    public Vector3Double yxx
	    {
	        get
	        {
	            return new Vector3Double(y,x,x);
	        }
	    }
	    public Vector3Double yxy
	    {
	        get
	        {
	            return new Vector3Double(y,x,y);
	        }
	    }
	    public Vector3Double yxz
	    {
	        get
	        {
	            return new Vector3Double(y,x,z);
	        }
	    }
	    public Vector3Double yx0
	    {
	        get
	        {
	            return new Vector3Double(y,x,0);
	        }
	    }
	    public Vector3Double yyx
	    {
	        get
	        {
	            return new Vector3Double(y,y,x);
	        }
	    }
	    public Vector3Double yyy
	    {
	        get
	        {
	            return new Vector3Double(y,y,y);
	        }
	    }
	    public Vector3Double yyz
	    {
	        get
	        {
	            return new Vector3Double(y,y,z);
	        }
	    }
	    public Vector3Double yy0
	    {
	        get
	        {
	            return new Vector3Double(y,y,0);
	        }
	    }
	    public Vector3Double yzx
	    {
	        get
	        {
	            return new Vector3Double(y,z,x);
	        }
	    }
	    public Vector3Double yzy
	    {
	        get
	        {
	            return new Vector3Double(y,z,y);
	        }
	    }
	    public Vector3Double yzz
	    {
	        get
	        {
	            return new Vector3Double(y,z,z);
	        }
	    }
	    public Vector3Double yz0
	    {
	        get
	        {
	            return new Vector3Double(y,z,0);
	        }
	    }
	    public Vector3Double y0x
	    {
	        get
	        {
	            return new Vector3Double(y,0,x);
	        }
	    }
	    public Vector3Double y0y
	    {
	        get
	        {
	            return new Vector3Double(y,0,y);
	        }
	    }
	    public Vector3Double y0z
	    {
	        get
	        {
	            return new Vector3Double(y,0,z);
	        }
	    }
	    public Vector3Double y00
	    {
	        get
	        {
	            return new Vector3Double(y,0,0);
	        }
	    }
	    public Vector3Double zxx
	    {
	        get
	        {
	            return new Vector3Double(z,x,x);
	        }
	    }
	    public Vector3Double zxy
	    {
	        get
	        {
	            return new Vector3Double(z,x,y);
	        }
	    }
	    public Vector3Double zxz
	    {
	        get
	        {
	            return new Vector3Double(z,x,z);
	        }
	    }
	    public Vector3Double zx0
	    {
	        get
	        {
	            return new Vector3Double(z,x,0);
	        }
	    }
	    /// <summary>
	    /// Reverses the component order, so (1, 2, 3) gives (3, 2, 1).
	    /// </summary>
	    public Vector3Double zyx
	    {
	        get
	        {
	            return new Vector3Double(z,y,x);
	        }
	    }
	    public Vector3Double zyy
	    {
	        get
	        {
	            return new Vector3Double(z,y,y);
	        }
	    }
	    public Vector3Double zyz
	    {
	        get
	        {
	            return new Vector3Double(z,y,z);
	        }
	    }
	    public Vector3Double zy0
	    {
	        get
	        {
	            return new Vector3Double(z,y,0);
	        }
	    }
	    public Vector3Double zzx
	    {
	        get
	        {
	            return new Vector3Double(z,z,x);
	        }
	    }
	    public Vector3Double zzy
	    {
	        get
	        {
	            return new Vector3Double(z,z,y);
	        }
	    }
	    public Vector3Double zzz
	    {
	        get
	        {
	            return new Vector3Double(z,z,z);
	        }
	    }
	    public Vector3Double zz0
	    {
	        get
	        {
	            return new Vector3Double(z,z,0);
	        }
	    }
	    public Vector3Double z0x
	    {
	        get
	        {
	            return new Vector3Double(z,0,x);
	        }
	    }
	    public Vector3Double z0y
	    {
	        get
	        {
	            return new Vector3Double(z,0,y);
	        }
	    }
	    public Vector3Double z0z
	    {
	        get
	        {
	            return new Vector3Double(z,0,z);
	        }
	    }
	    public Vector3Double z00
	    {
	        get
	        {
	            return new Vector3Double(z,0,0);
	        }
	    }
	    /// <summary>
	    /// Names that start with zero carry a leading underscore because a C# identifier can't
	    /// begin with a digit. For (1, 2, 3), _0yx gives (0, 2, 1).
	    /// </summary>
	    public Vector3Double _0xx
	    {
	        get
	        {
	            return new Vector3Double(0,x,x);
	        }
	    }
	    public Vector3Double _0xy
	    {
	        get
	        {
	            return new Vector3Double(0,x,y);
	        }
	    }
	    public Vector3Double _0xz
	    {
	        get
	        {
	            return new Vector3Double(0,x,z);
	        }
	    }
	    public Vector3Double _0x0
	    {
	        get
	        {
	            return new Vector3Double(0,x,0);
	        }
	    }
	    public Vector3Double _0yx
	    {
	        get
	        {
	            return new Vector3Double(0,y,x);
	        }
	    }
	    public Vector3Double _0yy
	    {
	        get
	        {
	            return new Vector3Double(0,y,y);
	        }
	    }
	    public Vector3Double _0yz
	    {
	        get
	        {
	            return new Vector3Double(0,y,z);
	        }
	    }
	    public Vector3Double _0y0
	    {
	        get
	        {
	            return new Vector3Double(0,y,0);
	        }
	    }
	    public Vector3Double _0zx
	    {
	        get
	        {
	            return new Vector3Double(0,z,x);
	        }
	    }
	    public Vector3Double _0zy
	    {
	        get
	        {
	            return new Vector3Double(0,z,y);
	        }
	    }
	    public Vector3Double _0zz
	    {
	        get
	        {
	            return new Vector3Double(0,z,z);
	        }
	    }
	    public Vector3Double _0z0
	    {
	        get
	        {
	            return new Vector3Double(0,z,0);
	        }
	    }
	    public Vector3Double _00x
	    {
	        get
	        {
	            return new Vector3Double(0,0,x);
	        }
	    }
	    public Vector3Double _00y
	    {
	        get
	        {
	            return new Vector3Double(0,0,y);
	        }
	    }
	    public Vector3Double _00z
	    {
	        get
	        {
	            return new Vector3Double(0,0,z);
	        }
	    }
	}

	/// <summary>
	/// Holds two doubles and has no arithmetic operators. It only offers a conversion to Vector2
	/// and a zero value.
	/// </summary>
	public struct Vector2Double
	{
	    public double x;
	    public double y;
	    public Vector2Double(double x, double y)
	    {
	        this.x = x;
	        this.y = y;
	    }
	    /// <summary>
	    /// Each component is cast to float, with the same precision loss as ToVector3.
	    /// </summary>
	    public Vector2 ToVector2(){
	        return new Vector2((float)x,(float)y);
	    }
	    /// <summary>
	    /// A property that builds a new (0, 0) on every read rather than returning a shared field.
	    /// </summary>
	    public static Vector2Double zero{
	        get{return new Vector2Double(0,0);}
	    }
	}
}
