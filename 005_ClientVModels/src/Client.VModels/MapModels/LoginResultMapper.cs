/*
 * Extension methods converting LoginResult and LoginResultVModel both ways with the static
 * AutoMapper API, which requires the maps registered before the first call.
 */
using AutoMapper;
using Client.MapModels;

public static class LoginResultMapper
{
    static LoginResultMapper()
    {
    }

    public static LoginResultVModel MapEntityToVModel(this Core.ClientService.Model.LoginResult src) => Mapper.Map<Core.ClientService.Model.LoginResult, LoginResultVModel>(src);
	
    public static Core.ClientService.Model.LoginResult MapVmodelToEntity(this LoginResultVModel src) => Mapper.Map<LoginResultVModel,Core.ClientService.Model.LoginResult>(src);
}
