/*
 * Holds one IapProduct row read from six tab-separated columns; the object type comes from the
 * table and is exposed through the ObjectType override.
 */
using ZendaRa;
using System;
using System.Globalization;

public class IapProduct : ZendaRaObject
{
    public string Id;
    public string IapKey;
    public float Price;
    public string PriceTag;
    ZendaRaObjectType _ObjectType;
    public override ZendaRaObjectType ObjectType
    {
        get
        {
            return this._ObjectType;
        }
    }
    public string ObjectId;

    public IapProduct() { }

    public IapProduct(string line)
    {
        string[] values = line.Split('\t');
        this.Id = values[0];
        this.IapKey = values[1];
        this.Price = float.Parse(values [2], CultureInfo.InvariantCulture);
        this.PriceTag = values[3];
        // The float-to-int cast truncates, so "4" and "4.0" both map to ZendaRaObjectType value 4.
        this._ObjectType = (ZendaRaObjectType)(int)float.Parse(values [4], CultureInfo.InvariantCulture);
        this.ObjectId = values[5];
    }
}
