/*
 * Extension methods converting MemoryItemForAdd and MemoryItemForAddVModel in both directions with
 * the static AutoMapper API, which must already hold both maps when called.
 */
using AutoMapper;
using Client.MapModels;

public static class MemoryItemForAddMapper
{
    static MemoryItemForAddMapper()
    {
    }

    public static MemoryItemForAddVModel MapEntityToVModel(this Core.ClientService.Model.MemoryItemForAdd src) => Mapper.Map<Core.ClientService.Model.MemoryItemForAdd, MemoryItemForAddVModel>(src);
	
    public static Core.ClientService.Model.MemoryItemForAdd MapVmodelToEntity(this MemoryItemForAddVModel src) => Mapper.Map<MemoryItemForAddVModel,Core.ClientService.Model.MemoryItemForAdd>(src);
}
