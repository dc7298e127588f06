/*
 * Extension methods converting UpdateFileItem and UpdateFileItemVModel in both directions through
 * the static AutoMapper API, which must be configured with both maps before first use.
 */
using AutoMapper;
using Client.MapModels;

public static class UpdateFileItemMapper
{
    static UpdateFileItemMapper()
    {
    }

    public static UpdateFileItemVModel MapEntityToVModel(this Core.ClientService.Model.UpdateFileItem src) => Mapper.Map<Core.ClientService.Model.UpdateFileItem, UpdateFileItemVModel>(src);
	
    public static Core.ClientService.Model.UpdateFileItem MapVmodelToEntity(this UpdateFileItemVModel src) => Mapper.Map<UpdateFileItemVModel,Core.ClientService.Model.UpdateFileItem>(src);
}
