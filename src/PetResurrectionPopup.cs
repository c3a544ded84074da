/*
 * Pet death popup. It shows the dead pet playing its "die" animation and offers revival or a call
 * for the pet list. Revival cost comes from the pet's revive_reward. Rubies are charged after a
 * yes/no confirmation, and friend coins are charged at once through the purchase manager. The
 * popup passes itself as the purchase context.
 */
using UnityEngine;

public class PetResurrectionPopup : LPCommonPopup
{
    public UILabel _reviveLabel;
    public UILabel _callLabel;

    [SerializeField]
    private GameObject _petModel;

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void ShowResurrectionPopup()
    {

        _reviveLabel.text = Localization.Get("lb_pet_die_message_1");
        _callLabel.text = Localization.Get("lb_pet_die_message_2");


        // The model shown is the prefab of the current pet skin.
        var pettexture = PetUIController.instance.GetCurrentPetSkinData();
        AddPetModel(pettexture.skin_prefab);
    }

    private void ClearPetModel()
    {
        // Destroy is deferred to the end of the frame, so childCount and the indexes stay stable
        // while this loop runs.
        for (int i = 0; i < _petModel.transform.childCount; i++)
        {
            Transform trans = _petModel.transform.GetChild(i);
            Destroy(trans.gameObject);
        }
    }

    public void AddPetModel(string name)
    {

        GameObject obj = LPCommon.GetPetModel(name);

        // When no model is found the old model stays, because clearing happens only after this
        // check.
        if (obj == null)
            return;

        ClearPetModel();

        GameObject go = NGUITools.AddChild(_petModel.gameObject, obj);
        // The Animator is expected on the first child of the instantiated model, not on its root.
        Animator ani = go.transform.GetChild(0).GetComponent<Animator>();
        ani.Play("die");
        go.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
        go.transform.localPosition = new Vector3(0, -15, 0);
        PetMainActor.SetObjDepth(go, 30, true);
    }

    public void OnRevivePetClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
       
        // Stops here when offline.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        var sInfo = string.Format(Localization.Get("lb_pet_die_tip_1"), ItemUtils.GetItemName(PetUIController.instance.PetData.userPetInfoClientBean.revive_reward.rewardType),
        PetUIController.instance.PetData.userPetInfoClientBean.revive_reward.rewardAmount);
        var crt = PetUIController.instance.PetData.userPetInfoClientBean.revive_reward.rewardType;

        switch (crt)
        {
            case CommonRewardType.CRT_RUBY:
                // Ruby costs ask for confirmation. If rubies run short, the callback opens the
                // ruby shop.
                LPCommonDialog.ShowYesNo(sInfo, () =>
                {
                    PurchaseInfo.Reset(PurchaseType.PetRevive, PayType.Diamond, (int)PetUIController.instance.PetData.userPetInfoClientBean.revive_reward.rewardAmount
                        , Localization.Get("lobby_shortage_of_ruby"), () =>
                        {
                            LobbyUIControl.instance.OnRubyShopButtonClicked();
                        }, this);

                    Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);


                });

                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                // Friend-coin costs go straight to purchase with no confirmation and no shortfall
                // action. Reward types other than ruby and friend coin do nothing.
                PurchaseInfo.Reset(PurchaseType.PetRevive, PayType.Coin, (int)PetUIController.instance.PetData.userPetInfoClientBean.revive_reward.rewardAmount, Localization.Get("lobby_shortage_of_coin"), null, this);

                Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
                break;
        }
    }


    public void OnREQRevivePet()
    {
        // The revive request identifies the pet by the current pet's id and the user by user
        // number.
        var req = new REQ_RevivePet();
        req.nUserNo = LPCommon.instance.user._number;
        req.pet_id = PetUIController.instance.GetCurrentPetData().pet_id;
        NetworkController.instance.HttpAsyncCall(req);

    }

    public void OnCallPetClick()
    {
        var req = new REQ_RePetList();
        NetworkController.instance.HttpAsyncCall(req);
    }



    public override void OnClosePopupButtonClicked()
    {
        base.OnClosePopupButtonClicked();
    }
}
