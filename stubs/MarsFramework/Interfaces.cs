// Stand-in for the host framework's plug-in interfaces: what a catalog implementation answers.
using System;
using MarsFramework.Entities;
using Obvifen.MMS.Entities.Catalog;

namespace MarsFramework.Interfaces
{
    /// <summary>
    /// A catalog implementation that the framework loads.
    /// </summary>
    public interface ICatalogImpl
    {
        /// <summary>The inventory statuses of items.</summary>
        ItemInventoryStatusSearchResult GetItemInventoryStatuses(ImplementationDataObject data);

        /// <summary>The items of a catalog source code.</summary>
        CatalogSourceItemSearchResult GetItemsBySourceCode(ImplementationDataObject data);
    }

    /// <summary>
    /// An implementation that the framework disposes after the call.
    /// </summary>
    public interface IImpl : IDisposable
    {
    }
}
