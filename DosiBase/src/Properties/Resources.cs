namespace DosiBase.Properties
{
    /// <summary>The project's shared resources; the forms keep their own in their .resx files.</summary>
    internal class Resources
    {
    }
}
