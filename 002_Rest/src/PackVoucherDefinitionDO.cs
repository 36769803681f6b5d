/// <summary>
/// Describes one pack voucher: the inventory name and id it is looked up by, small and large icon
/// names, and localization keys for the insufficient-funds title and message. Every setter stores
/// the value and calls Change(), so observers of the domain object see the edit.
/// </summary>
public class PackVoucherDefinitionDO : DomainObject
{
	string _InventoryName;
	int _InventoryId;
	string _SmallIcon;
	string _LargeIcon;
	string _InsufficientFundsTitleLocKey;
	string _InsufficientFundsMessageLocKey;

	public PackVoucherDefinitionDO() {}

	public string InventoryName
	{
		get { return _InventoryName; }
		set
		{
			_InventoryName = value;
			Change();
		}
	}
	
	public int InventoryId
	{
		get { return _InventoryId; }
		set
		{
			_InventoryId = value;
			Change();
		}
	}

	public string SmallIcon
	{
		get { return _SmallIcon; }
		set
		{
			_SmallIcon = value;
			Change();
		}
	}

	public string LargeIcon
	{
		get { return _LargeIcon; }
		set
		{
			_LargeIcon = value;
			Change();
		}
	}

	public string InsufficientFundsTitleLocKey
	{
		get { return _InsufficientFundsTitleLocKey; }
		set
		{
			_InsufficientFundsTitleLocKey = value;
			Change();
		}
	}

	public string InsufficientFundsMessageLocKey
	{
		get { return _InsufficientFundsMessageLocKey; }
		set
		{
			_InsufficientFundsMessageLocKey = value;
			Change();
		}
	}
}
