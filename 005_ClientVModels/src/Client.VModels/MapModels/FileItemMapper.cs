/*
 * Extension methods converting FileItem to FileItemVModel and back via the static AutoMapper API,
 * which needs the maps registered before the first call.
 */
using AutoMapper;
using Client.MapModels;

public static class FileItemMapper
{
    static FileItemMapper()
    {
    }

    public static FileItemVModel MapEntityToVModel(this Core.ClientService.Model.FileItem src) => Mapper.Map<Core.ClientService.Model.FileItem, FileItemVModel>(src);
	
    public static Core.ClientService.Model.FileItem MapVmodelToEntity(this FileItemVModel src) => Mapper.Map<FileItemVModel,Core.ClientService.Model.FileItem>(src);
}
