/// <summary>
/// Describes an item being bought: its id, quantity, currency type, super type, price and store
/// item, with each setter calling Change(). copy() builds a new instance through the setters, so
/// Change() fires on it, but it carries over only the id, quantity, currency type and price,
/// leaving CurrencySuperType and StoreItem at their defaults.
/// </summary>
public class PurchasingItemDO : DomainObject
{
	string _ItemId;
	int _Quantity;
	int _CurrencyType;
	int _Price;
	int _currencySuperType;
	StoreItemDO _StoreItem;

	public PurchasingItemDO()
	{
	}

	public string ItemId
	{
		get
		{
			return _ItemId;
		}
		set
		{
			_ItemId = value;
			Change();
		}
	}

	public int Quantity
	{
		get
		{
			return _Quantity;
		}
		set
		{
			_Quantity = value;
			Change();
		}
	}

	public int CurrencyType
	{
		get
		{
			return _CurrencyType;
		}
		set
		{
			_CurrencyType = value;
			Change();
		}
	}

	public int Price
	{
		get
		{
			return _Price;
		}
		set
		{
			_Price = value;
			Change();
		}
	}

	public int CurrencySuperType
	{
		get
		{
			return _currencySuperType;
		}
		set
		{
			_currencySuperType = value;
			Change();
		}
	}

	public StoreItemDO StoreItem
	{
		get
		{
			return _StoreItem;
		}
		set
		{
			_StoreItem = value;
			Change();
		}
	}

	public PurchasingItemDO copy()
	{
		PurchasingItemDO item = new PurchasingItemDO();
		item.ItemId = _ItemId;
		item.Quantity = _Quantity;
		item.CurrencyType = _CurrencyType;
		item.Price = _Price;
		return item;
	}
}
