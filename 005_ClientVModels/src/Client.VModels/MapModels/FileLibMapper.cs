/*
 * Extension methods converting FileLib and FileLibVModel both ways through the static AutoMapper
 * API, which must be configured first.
 */
using AutoMapper;
using Client.MapModels;

public static class FileLibMapper
{
    static FileLibMapper()
    {
    }

    public static FileLibVModel MapEntityToVModel(this Core.ClientService.Model.FileLib src) => Mapper.Map<Core.ClientService.Model.FileLib, FileLibVModel>(src);
	
    public static Core.ClientService.Model.FileLib MapVmodelToEntity(this FileLibVModel src) => Mapper.Map<FileLibVModel,Core.ClientService.Model.FileLib>(src);
}
