/*
 * Shop item hidden until funds pass activateThreshold, then showing its type, count and
 * whole-dollar price, and hidden again once amount reaches deactivateThreshold.
 * MoneyManager.onPurchase changes its fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Purchase : MonoBehaviour
{
  private string printer;
  public string type;
  public float price;
  public float marginalReturn;
    public int amount;
    public Text self;
    public int activateThreshold;
    public int deactivateThreshold;
    public MoneyManager money;
    public float initialBonus;
    public float bonus;
    public Purchase upgradee;

    public string[] levels = new string[3];
	
	void Start ()
    {
      if(money.funds < activateThreshold)
      {
        GetComponent<Image>().enabled = false;
        self.text = string.Empty;
      }
    }
	
	// Update is called once per frame
	void Update ()
  {
      if (money.funds > activateThreshold)
      {
        this.self.text = this.type + " (" + this.amount + ")\r\n $" + (int) this.price;
        GetComponent<Image>().enabled = true;
      }
      // This runs after the show branch, so in the same frame hiding wins.
      if(amount >= deactivateThreshold)
      {
        GetComponent<Image>().enabled = false;
        self.text = string.Empty;
      }
	}


}
