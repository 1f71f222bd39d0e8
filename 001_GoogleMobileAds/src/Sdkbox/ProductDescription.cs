/*
 * A serializable value type holding a product's name, id and consumable flag.
 */
namespace Sdkbox
{
    using System;

    [Serializable]
    public struct ProductDescription
    {
        public string name;
        public string id;
        public bool consumable;
    }
}
