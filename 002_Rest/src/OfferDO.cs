/*
 * Describes one purchase offer: its price, product id, cost key and the currency it is paid with.
 * Each setter calls Change(). CurrencyType is resolved at read time. For the pack-voucher and
 * nexus-key codes, it looks up the definition named by CurrencySubType in the Domain and returns
 * that definition's inventory id instead of the raw code.
 */
using UnityEngine;
using Protos;

public class OfferDO : DomainObject
{
    private const int CURRENCY_TYPE_PACK_VOUCHER = 27;
    private const int CURRENCY_TYPE_NEXUS_KEY = 26;

    private int _CurrencyType;
    public int CurrencyType
    {
        get
        {
            // The Domain is resolved lazily from the Injector on the first read.
            if (_domain == null)
            {
                _domain = Injector.Instance.Get<Domain>();
            }

            if (_CurrencyType == CURRENCY_TYPE_PACK_VOUCHER)
            {
                PackVoucherDefinitionDO voucher = _domain.PackVoucherDefinitions.GetVoucherDefinition(_CurrencySubType);
                if (voucher != null)
                {
                    return voucher.InventoryId;
                }
            }
            else if (_CurrencyType == CURRENCY_TYPE_NEXUS_KEY)
            {
                NexusKeyDefinitionDO key = _domain.NexusKeyDefinitions.GetKeyDefinition(_CurrencySubType);
                if (key != null)
                {
                    return key.InventoryId;
                }
            }
            // Returns the stored code for any other type, and also when no definition matches the
            // subtype.
            return _CurrencyType;
        }

        set
        {
            _CurrencyType = value;
            Change();
        }
    }

    private int _CurrencySubType;
    public int CurrencySubType
    {
        get
        {
            return _CurrencySubType;
        }
        set
        {
            _CurrencySubType = value;
            Change();
        }
    }


    private int _Price;
    public int Price
    {
        get { return _Price; }
        set
        {
            _Price = value;
            Change();
        }
    }

    private int _ProductId;
    public int ProductId
    {
        get { return _ProductId; }
        set
        {
            _ProductId = value;
            Change();
        }
    }

    private string _CostKey;
    public string CostKey
    {
        get { return _CostKey; }
        set
        {
            _CostKey = value;
            Change();
        }
    }
}
