/*
 * Extension methods converting AppUser to AppUserVModel and back with the static AutoMapper API,
 * which needs both maps registered before first use.
 */
using AutoMapper;
using Client.MapModels;

public static class AppUserMapper
{
    static AppUserMapper()
    {
    }

    public static AppUserVModel MapEntityToVModel(this Core.ClientService.Model.AppUser src) => Mapper.Map<Core.ClientService.Model.AppUser, AppUserVModel>(src);
	
    public static Core.ClientService.Model.AppUser MapVmodelToEntity(this AppUserVModel src) => Mapper.Map<AppUserVModel,Core.ClientService.Model.AppUser>(src);
}
