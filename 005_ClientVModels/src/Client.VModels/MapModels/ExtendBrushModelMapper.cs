/*
 * Converts BrushModel to BrushVModel and back with the static AutoMapper API. The methods sit
 * outside any namespace, so they are in scope everywhere.
 */
using AutoMapper;
using Client.MapModels;

public static class ExtendBrushModelMapper
{
    public static BrushVModel MapEntityToVModel(this Client.EntityModels.Login.BrushModel src) => Mapper.Map<Client.EntityModels.Login.BrushModel, BrushVModel>(src);

    public static Client.EntityModels.Login.BrushModel MapVmodelToEntity(this BrushVModel src) => Mapper.Map<BrushVModel, Client.EntityModels.Login.BrushModel>(src);
}
