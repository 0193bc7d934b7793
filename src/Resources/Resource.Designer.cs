// The site's resources (Resource.resx, embedded in LANVOVEX.dll), read as the resource class Visual Studio generates.
namespace Resources
{
    public class Resource
    {
        static readonly System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("LANVOVEX.Resources.Resource", typeof(Resource).Assembly);

        public static string P404_UUps { get { return resourceMan.GetString("P404_UUps"); } }
    }
}
