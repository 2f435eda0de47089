namespace SelvoTro.KanaPuddle.RainDrops
{
    /// <summary>
    /// Handler to call when a raindrop wants to request a resource or a list of resources.
    /// </summary>
    /// <param name="requester">The IRainDrop that is making the reqest.</param>
    /// <param name="resourceIds">Resource IDs to retrieve.</param>
    /// <returns>Returns the list of resources.</returns>
    public delegate object[] RainDropResourcesRequester(IRainDrop requester, params RainDropResourceType[] resourceIds);
}
