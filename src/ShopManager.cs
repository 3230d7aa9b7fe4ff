using UnityEngine;

/// <summary>
/// The shop's lines; shopPro[4] is a poro's gold a tick and shopPro[5] the happy bonus.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public ShopProperty[] shopPro;

    [System.Serializable]
    public class ShopProperty
    {
        public double sumAbility;
    }
}
