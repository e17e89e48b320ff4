// Stands in for the VelraTro platform: the base of a plug-in's AutoMapper profile.
namespace VelraTro.AutoMapper
{
    /// <summary>
    /// A profile whose maps are made by Configure when AutoMapper creates it.
    /// </summary>
    public abstract class AutoMapperConfiguration : global::AutoMapper.Profile
    {
        protected AutoMapperConfiguration()
        {
            Configure();
        }

        public abstract void Configure();
    }
}
