/*
 * Tracks funds, which grow each frame by dps per second and by inc per post, and refreshes the
 * funds label and story text every frame. onPurchase buys an affordable item, raises its next
 * price, then applies an effect picked by its type string: a click bonus, a dps bonus, or doubling
 * another item's bonus. Upgrade types rename themselves so the same button offers the next
 * upgrade.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MoneyManager : MonoBehaviour {

	/// <summary>
	/// Start fills only the first four entries; storyPoint advances on each item's first dpsBonus
	/// purchase.
	/// </summary>
	private string[] story = new string[10];
  public float funds;
  private string printer;
  public Text self;
  public Text storyBlock;
  public Text descriptions;
  public float dps;
  public float inc;
  private int storyPoint;

  void Start()
  {
    story[0] = "Determined to create the world's first wireless charging network, you found Induct. With a sound name like this, who wouldn't want to give you money? Get some ads out and spread the word.";
    story[1] = "Nice. You've already got yourself some viewership. Keep it up!";
    story[2] = "Wow, look at you with your first employee. You're a leader now. Time to act like one.";
    story[3] = "Research is a necessity. The means by which to transfer power wirelessly over long distances is not easy to come by. But with your elite team assembling, the sky is the limit.";
    storyPoint = 0;
  }

    void Update()
    {
        printer = "Funds: $" + (int) funds + "  (+" + Math.Round(dps, 1) + ")";
        self.text = printer;
        funds += dps * Time.deltaTime;
        storyBlock.text = story[storyPoint];
    }



  public void onPost()
    {
        funds = (funds + inc);
    }

  public void onPurchase(GameObject item)
  {
    Purchase purchase = item.GetComponent<Purchase>();
    if(funds < purchase.price)
    {
        return;
    }
    purchase.amount++;
    // The check uses the full price but only the whole-dollar part is deducted, so a price of 12.6
    // costs 12.
    funds -= (int) purchase.price;
    // The price grows by the current factor, then the factor rises: price 10 with factor 1.15
    // becomes 11.5, factor 1.16.
    purchase.price = purchase.price * purchase.marginalReturn;
    purchase.marginalReturn = purchase.marginalReturn + .01F;
    if(purchase.type == "Portable Technology")
    {
      clickBonus();
    }
    if(purchase.type == "Advertise")
    {
      dpsBonus(purchase);
    }
    if(purchase.type == "Hire Employee")
    {
      dpsBonus(purchase);
    }
    if(purchase.type == "Research")
    {
      dpsBonus(purchase);
    }
    if(purchase.type == "Portable Technology")
    {
      descriptions.text = "Your posts have more power.";
      dpsBonus(purchase);
    }
    if(purchase.type == "Product Placement")
    {
      descriptions.text = "Made it to the big screen.";
      upgradeBonus(purchase);
    }
    // Each renaming branch comes after the branch for its new name, so one purchase moves the
    // chain only one step.
    if(purchase.type == "Television Production")
    {
      purchase.type = "Product Placement";
      descriptions.text = "Now that you're on TV, twice as many people are seeing your ads.";
      upgradeBonus(purchase);
    }
    if(purchase.type == "Radio Production")
    {
      purchase.type = "Television Production";
      descriptions.text = "The productivity of Advertisements have doubled.";
      upgradeBonus(purchase);
    }
    if(purchase.type == "Monopoly")
    {
      descriptions.text = "No one does induction better than you.";
      upgradeBonus(purchase);
    }
    if(purchase.type == "Purchase Competition")
    {
      purchase.type = "Monopoly";
      descriptions.text = "Your enemies begin to diminish.";
      upgradeBonus(purchase);
    }
    if(purchase.type == "New Branch")
    {
      purchase.type = "Purchase Competition";
      descriptions.text = "With a second branch, your workers are twice as good.";
      upgradeBonus(purchase);
    }
    if(purchase.type == "Expand Offices")
    {
      purchase.type = "New Branch";
      descriptions.text = "The productivity of your employees have doubled.";
      upgradeBonus(purchase);
    }
    if(purchase.type == "Secret Conduct")
    {
      descriptions.text = "Your friends are willing to keep quiet about your vast experimental findings. Information leaks are diminished.";
      upgradeBonus(purchase);
    }
    if(purchase.type == "Government Funding")
    {
      purchase.type = "Secret Conduct";
      descriptions.text = "The law is on your side. For the future of inductive charging, anything is possible.";
      upgradeBonus(purchase);
    }
    if (purchase.type == "Elite Scientists")
    {
      purchase.type = "Government Funding";
      descriptions.text = "You know where to find the best around, and their willing to help you. Research is progressing twice as fast.";
      upgradeBonus(purchase);
    }
  }
  /// <summary>
  /// amount is already incremented, so amount 1 means the first buy, which adds initialBonus and
  /// advances the story. Later buys add bonus/(1+marginalReturn): bonus 2 with factor 1.16 adds
  /// about 0.93.
  /// </summary>
  void dpsBonus(Purchase purchase)
  {
    if(purchase.amount <= 1)
    {
      purchase.bonus += purchase.initialBonus;
      dps += purchase.initialBonus;
      storyPoint++;
      return;
    }
    float temp = purchase.bonus * (1/(1 + purchase.marginalReturn));
    dps += temp;
    purchase.bonus += temp;

  }

  /// <summary>
  /// Adds the upgradee's bonus to dps, then doubles it: bonus 4 adds 4 and becomes 8, so later
  /// dpsBonus steps grow from the larger value.
  /// </summary>
  void upgradeBonus(Purchase purchase)
  {
    dps = dps + purchase.upgradee.bonus;
    purchase.upgradee.bonus *= 2;
  }
  /// <summary>
  /// Doubles what onPost adds per click.
  /// </summary>
  void clickBonus()
  {
    inc *= 2;
  }



}
