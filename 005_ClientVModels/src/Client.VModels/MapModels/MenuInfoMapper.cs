/*
 * Maps the Menu MenuInfo entity to MenuInfoVModel and back with static AutoMapper. Both maps must
 * be configured before either call.
 */
using AutoMapper;
using Client.MapModels;

public static class MenuInfoMapper
{
    public static MenuInfoVModel MapEntityToVModel(this Client.EntityModels.Menu.MenuInfo src) => Mapper.Map<Client.EntityModels.Menu.MenuInfo, MenuInfoVModel>(src);

    public static Client.EntityModels.Menu.MenuInfo MapVmodelToEntity(this MenuInfoVModel src) => Mapper.Map<MenuInfoVModel, Client.EntityModels.Menu.MenuInfo>(src);
}
