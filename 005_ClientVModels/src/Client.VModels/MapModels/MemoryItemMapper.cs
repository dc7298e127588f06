/*
 * Extension methods converting MemoryItem and MemoryItemVModel both ways with the static
 * AutoMapper API, which must hold both maps before first use.
 */
using AutoMapper;
using Client.MapModels;

public static class MemoryItemMapper
{
    static MemoryItemMapper()
    {
    }

    public static MemoryItemVModel MapEntityToVModel(this Core.ClientService.Model.MemoryItem src) => Mapper.Map<Core.ClientService.Model.MemoryItem, MemoryItemVModel>(src);
	
    public static Core.ClientService.Model.MemoryItem MapVmodelToEntity(this MemoryItemVModel src) => Mapper.Map<MemoryItemVModel,Core.ClientService.Model.MemoryItem>(src);
}
