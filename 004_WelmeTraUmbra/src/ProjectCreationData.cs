namespace WelmeTra.Umbra
{
    /// <summary>
    /// Project creation data
    /// </summary>
    public class ProjectCreationData
    {
    }
}
