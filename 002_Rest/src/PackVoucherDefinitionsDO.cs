/*
 * Holds the voucher definitions and looks one up by inventory id or by name; Find returns the
 * first match, so later duplicates are never reached, and it returns null when nothing matches.
 */
using System.Collections.Generic;

public class PackVoucherDefinitionsDO : DomainObject
{
	List<PackVoucherDefinitionDO> _PackVoucherDefinitions = new List<PackVoucherDefinitionDO>();

	public PackVoucherDefinitionsDO() {}

	public List<PackVoucherDefinitionDO> PackVoucherDefinitions
	{
		get { return _PackVoucherDefinitions; }
		set
		{
			_PackVoucherDefinitions = value;
			Change();
		}
	}

	public PackVoucherDefinitionDO GetVoucherDefinition(int inventoryId)
	{
		return PackVoucherDefinitions.Find(x => x.InventoryId == inventoryId);
	}

	public PackVoucherDefinitionDO GetVoucherDefinition(string inventoryName)
	{
		return PackVoucherDefinitions.Find(x => x.InventoryName == inventoryName);
	}
}
