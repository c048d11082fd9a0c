using UnityEngine;

/// <summary>
/// Abstract base for model objects.
/// </summary>
public abstract class SBModelObject
{
	/// <summary>
	/// Initializes a new instance of the <see cref="SBModelObject"/> class.
	/// </summary>
	public SBModelObject ()
	{
	}

	public override string ToString ()
	{
		return "SBModelObject > " + base.ToString();
	}

	public virtual SBModelObject ShallowCopy() {
		return (SBModelObject)this.MemberwiseClone();
	}
}
