using UnityEngine;

/// <summary>
/// The bonus weapon pickup. Touched, it equips the last weapon bought, then the newest bought,
/// then the next weapon of the in-game list.
/// </summary>
public class BonusItem : BonusHelpcall {
	
	public void equipWeapon(){
		
		GameVars.instance.duterte.setWeaponPropertiesAndEquipWpn(pickWeapon());
		SoundSystem.instance.playAudioClip(SoundSystem.instance.getWeapon, 1f, false);
		GameVars.instance.duterte.playWalkAnimation();
		
		balikSaPool();
	}
	
	int pickWeapon(){
		ShopManager shop = ShopManager.instance;
		
		// the last weapon bought comes first, once a run
		if(!shop.isDoneLastBuy && shop.nakalitawNaNg3BesesAngLastBuy == 0 && canShowOnGame(shop.lastBuy)){
			shop.isDoneLastBuy = true;
			shop.ilangBesesLumitawUngLastBuy ++;
			return shop.lastBuy;
		}
		
		// then the newest weapons bought, in turn
		while(GameVars.instance.top3DoneNa == 0){
			if(shop.top3cnt >= shop.top3NewWeapons.Length){
				GameVars.instance.top3DoneNa = 1;
				break;
			}
			int newWeapon = shop.top3NewWeapons[shop.top3cnt];
			shop.top3cnt ++;
			if(canShowOnGame(newWeapon)){
				return newWeapon;
			}
		}
		
		int weapon;
		do{
			if(shop.bonusWeaponCounter >= shop.unlockedWeaponsShownOnGame.Count){
				shop.bonusWeaponCounter = 0;
			}
			weapon = shop.unlockedWeaponsShownOnGame[shop.bonusWeaponCounter];
			shop.bonusWeaponCounter ++;
		}while(!canShowOnGame(weapon));
		return weapon;
	}
	
	// 0 is no weapon; the super sayan wave is kept out of the in-game list
	bool canShowOnGame(int index){
		return index != 0 && !ShopManager.instance.guns[index].IS_SUPER_SAYAN;
	}
}
