/*
 * Converts PageResult<T> and PageResultVModel<T> both ways with the static AutoMapper API, which
 * needs a registered map for each closed type pair.
 */
using AutoMapper;
using NormeVia.VModels.NormeVia.MapModels;
namespace NormeVia.VModels
{

    public static class PageResultMapper
    {
        static PageResultMapper()
        {
        }

        /// <summary>
        /// Called as a plain static method, unlike the reverse, which is an extension.
        /// </summary>
        public static PageResultVModel<T> MapEntityToVModel<T>(Core.ClientService.Model.PageResult<T> src) => Mapper.Map<Core.ClientService.Model.PageResult<T>, PageResultVModel<T>>(src);
		
        public static Core.ClientService.Model.PageResult<T> MapVmodelToEntity<T>(this PageResultVModel<T> src) => Mapper.Map<PageResultVModel<T>, Core.ClientService.Model.PageResult<T>>(src);
    }
}
