// Stand-in for the Sdkbox in-app purchase plugin: a billing stand-in with no store behind it, so
// it answers unpaid. A purchase always fails, half a second later as a store would answer, a restore restores nothing, and getProducts/refresh
// report the products it is given. Its listeners are wired by the scene, as the plugin's events are.
using System;
using UnityEngine;

namespace Sdkbox
{
    public class Product
    {
        public string name;
        public string id;
        public string price = "";
        public bool consumable;
    }

    public class IAP : MonoBehaviour
    {
        public ProductDescription[] products;

        public Action<Product, string> onFailure;
        public Action<string> onRestoreComplete;
        public Action<Product[]> onProductRequestSuccess;

        string pending;

        public void purchase(string name)
        {
            pending = name;
            Invoke("refusePurchase", 0.5f);
        }

        void refusePurchase()
        {
            if (onFailure != null) onFailure(Find(pending), "billing is not available");
        }

        public void restore()
        {
            if (onRestoreComplete != null) onRestoreComplete("nothing to restore");
        }

        public void getProducts()
        {
            Product[] list = new Product[products.Length];
            for (int i = 0; i < products.Length; i++)
                list[i] = new Product { name = products[i].name, id = products[i].id, consumable = products[i].consumable };
            if (onProductRequestSuccess != null) onProductRequestSuccess(list);
        }

        public void refresh() { getProducts(); }

        Product Find(string name)
        {
            foreach (ProductDescription p in products)
                if (p.name == name) return new Product { name = p.name, id = p.id, consumable = p.consumable };
            return new Product { name = name, id = name };
        }
    }
}
