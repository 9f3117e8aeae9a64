namespace PelneRix.OptionsHandler;

/// <summary>
/// This interface is to be implemented on any class you want to save and load as an XML formatted ".options" file.
/// Not all class options may not need to be serialized to XML and can be added as simple public variables or properties. 
/// </summary>
public interface IOptions
{
	#region OptionsHandler Interface

	/// <summary>
	/// Required public procedure for IOptions.
	/// Is called on a Reset.
	/// Place reset code here.
	/// </summary>
	void ClassReset();

	/// <summary>
	/// Required public procedure for IOptions.
	/// Only called on a Reset or first creation of the options.
	/// Call begins goes immediately through the ClassReset() call so place all the "first time" creation code in that procedure.
	/// </summary>
	void ClassCreated();

	/// <summary>
	/// Called whenever the options are loaded.
	/// Place load code here.
	/// </summary>
	void ClassLoaded();

	#endregion
}
