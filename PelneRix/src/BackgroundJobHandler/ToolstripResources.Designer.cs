namespace PelneRix.BackgroundJobHandler;

/// <summary>
/// Strongly-typed resource class for the job status strip images.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode ("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal class ToolstripResources
{
    private static System.Resources.ResourceManager? resourceMan;
    private static System.Globalization.CultureInfo? resourceCulture;

    internal ToolstripResources()
    {
    }

    [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
                resourceMan = new System.Resources.ResourceManager ("PelneRix.BackgroundJobHandler.ToolstripResources", typeof (ToolstripResources).Assembly);

            return resourceMan;
        }
    }

    [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo? Culture
    {
        get { return resourceCulture; }
        set { resourceCulture = value; }
    }

    internal static System.Drawing.Bitmap tsbPause_Image
    {
        get { return (System.Drawing.Bitmap) ResourceManager.GetObject ("tsbPause.Image", resourceCulture)!; }
    }

    internal static System.Drawing.Bitmap tsbPlay_Image
    {
        get { return (System.Drawing.Bitmap) ResourceManager.GetObject ("tsbPlay.Image", resourceCulture)!; }
    }

    internal static System.Drawing.Bitmap tsbStop_Image
    {
        get { return (System.Drawing.Bitmap) ResourceManager.GetObject ("tsbStop.Image", resourceCulture)!; }
    }
}
