/*
 * Kinds of scan with explicit numbers, so each name keeps its integer value, and renumbering would
 * change which integer maps to which kind.
 */
using Ixtedex.Mobile.App.Model.EntityDAO;

namespace Ixtedex.Mobile.App.Model.Entity
{
    public enum ScanType
    {
        DELIVERY = 0,
        INVENTORY = 1,
        STOCK_MVT_IN_TRANSFER_OUT = 2,
        STOCK_MVT_IN_TRANSFER = 3,
        STOCK_MVT_OUT_TRANSFER = 4,
        STOCK_MVT_OUT_DLC = 5,
        STOCK_MVT_OUT = 6,
        STOCK_MVT_OUT_WASTE = 7,
        STOCK_INVENTORY_OUT = 8,
        INVENTORY_OTHERS = 9,
        INVENTORY_GUN = 10, 
        STOCK_MVT_OUT_WASTE_SCRAPS = 11
    }
}
