/*
 * Extension methods converting File and FileVModel both ways through the static AutoMapper API,
 * which needs registered maps first.
 */
using AutoMapper;
using Client.MapModels;

public static class FileMapper
{
    static FileMapper()
    {
    }

    public static FileVModel MapEntityToVModel(this Core.ClientService.Model.File src) => Mapper.Map<Core.ClientService.Model.File, FileVModel>(src);
	
    public static Core.ClientService.Model.File MapVmodelToEntity(this FileVModel src) => Mapper.Map<FileVModel,Core.ClientService.Model.File>(src);
}
