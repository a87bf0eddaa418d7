/*
 * Internal contract for stored transforms: list categories and versions, fetch Transform or
 * TransformInfo records by id array or URI array, delete by either key, and save changes with
 * UpdateTransforms, which returns a Transform array.
 */
namespace ObteTo.Gdm.API {
    internal interface ITransformCompositeService : ICompositeService {
        TransformInfo[] GetTransformVersions(string uri);

        string[] GetAllTransformCategories();
        Transform[] GetTransformsForCategory(string category);

        Transform[] GetAllTransforms();
        TransformInfo[] GetAllTransformInfos();

        TransformInfo[] GetTransformInfosForUris(string[] uris);
        TransformInfo[] GetTransformInfos(int[] ids);

        Transform[] GetTransformsForUris(string[] uris);
        Transform[] GetTransforms(int[] ids);

        void DeleteTransformsForUris(string[] uris);
        void DeleteTransforms(int[] ids);

        Transform[] UpdateTransforms(Transform[] transforms);
    }
}
