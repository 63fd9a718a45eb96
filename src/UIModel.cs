/*
 * Renders one card model off-screen for the UI. The constructor builds a camera that draws only
 * the UII layer into its own 1024x1024 RenderTexture, with an empty holder object in front of it
 * that takes an optional base effect and the card model. UpdateModel swaps the card, unloads the
 * previous asset and can tint unowned cards black. PlayAnimation and Rotate act on the loaded
 * model, and Destroy removes the camera and the texture.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIModel
{
    /// <summary>
    /// Counts constructions and is never decreased. Each camera is placed at (index*20, index*20),
    /// so the third model renders at (60, 60), apart from earlier ones.
    /// </summary>
    private static int index = 0;
	public Animator animator;
    private GameObject modelObject;
	private GameObject cardModel;

    public RenderTexture modelTexture { get; private set; }
    public GameObject cameraGo{ get; private set; }
    private CardBaseCfg curCard;

    private bool checkGray;

    public UIModel(CardBaseCfg card, bool wantBase = false, bool checkGray = false)
    {
        // curCard is set before CreateCamera because CreateCamera ends by loading it through
        // UpdateModel.
        curCard = card;
        this.checkGray = checkGray;
        index++;
        CreateCamera(card.model, wantBase);
    }
    private void CreateCamera(string modelName, bool wantBase = true)
    {
        modelTexture = new RenderTexture(1024, 1024, 1);
        modelTexture.name = "ModelTexture";
        modelTexture.wrapMode = TextureWrapMode.Repeat;
        cameraGo = new GameObject("Model_" + modelName);
        Camera cameraNode = cameraGo.AddComponent<Camera>();
        cameraNode.clearFlags = CameraClearFlags.Color;
        // The camera renders the UII layer alone; the model root and the base are put on that layer.
        cameraNode.cullingMask = LayerMask.GetMask("UII");
        cameraNode.fieldOfView = 30;
        cameraNode.targetTexture = modelTexture;
        cameraNode.transform.localPosition = new Vector3(index * 20, index * 20);
        cameraNode.transform.localRotation = Quaternion.Euler(20, 0, 0);
        modelObject = new GameObject("ModelObject");
        modelObject.layer = LayerMask.NameToLayer("UII");
        modelObject.transform.parent = cameraNode.transform;
        // Places the holder 4.625 units ahead of the camera and turns it 180 degrees so the model
        // faces the camera.
        modelObject.transform.localPosition = new Vector3(0, -0.75f, 4.625f);
        modelObject.transform.localRotation = Quaternion.Euler(2, 180, 0);

        if (wantBase)
        {
            GameObject baseObj = AssetMgr.LoadFx("dizuo");
            baseObj = GameObjectUtil.AddChild(modelObject, baseObj);
            baseObj.layer = LayerMask.NameToLayer("UII");
            baseObj.transform.localScale = Vector3.one * 0.9f;
            baseObj.transform.localPosition = new Vector3(0, -0.6f, -0.2f);
        }
        if (curCard != null)
        {
            UpdateModel(curCard);
        }
    }

    public void UpdateModel(CardBaseCfg card)
    {
        if (modelObject)
        {
            // DestroyImmediate removes the old child at once, so afterwards the only CardModel
            // child is the new one.
            Transform oldModel = modelObject.transform.Find("CardModel");
            if (oldModel)
            {
                UnityEngine.Object.DestroyImmediate(oldModel.gameObject);
            }
        }
		// 释放资源
		if (cardModel != null) {
			// Unloads by curCard.model before curCard is replaced, so the previous card's asset is
			// the one released.
			AssetMgr.UnloadCard(curCard.model);
			Resources.UnloadUnusedAssets();
		}
        curCard = card;
        // 加载资源
		GameObject modelPrefab = AssetMgr.LoadCard(card.model);

		// If loading fails, cardModel and animator keep their old values.
		if (modelPrefab != null) {
			cardModel = GameObjectUtil.AddChildKeepTransform(modelObject, modelPrefab);
			cardModel.name = ("CardModel");

			animator = cardModel.GetComponent<Animator> ();
		}

        // Only CardCfg instances are tinted: cards the player owns are white and unowned ones are
        // black. A model that failed to load is not tinted.
        if (checkGray && cardModel)
        {
            var cardCfg = card as CardCfg;
            if (cardCfg != null)
            {
                bool haveCard = PureSingleton<UICardDataMgr>.instance.HaveThisCard(cardCfg);
                cardModel.GetComponentsInChildren<Renderer>().ForEach(a => a.material.color = haveCard  ? Color.white:Color.black);
            }
        }
    }

    public void Destroy()
    {
        // The holder and the base are children of cameraGo and go with it. The RenderTexture is
        // not part of that hierarchy, so it is destroyed on its own.
        GameObjectUtil.Destroy(cameraGo);
        UnityEngine.Object.Destroy(modelTexture);
    }

    public void PlayAnimation()
    {
        if (curCard != null)
        {
            // Starts a new skill only once the current state on layer 0 has reached normalized
            // time 1. animator must be set, which needs a model that loaded.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                List<int> skillIds = curCard.playSkillList;

                // Range with ints excludes the upper bound, so the pick runs from 0 to Count - 1.
                SkillCfg skillCfg = BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillIds[UnityEngine.Random.Range(0, skillIds.Count)]);

                Transform parent = this.cardModel.transform;

                PureSingleton<battle.HSkillFxMgr>.instance.PlayFx (skillCfg.cfgEffect.weapon1, skillCfg.cfgEffect.skeleton1, parent);
                PureSingleton<battle.HSkillFxMgr>.instance.PlayFx (skillCfg.cfgEffect.weapon2, skillCfg.cfgEffect.skeleton2, parent);
                animator.Play(skillCfg.cfgEffect.startSelfAnim);
                PureSingleton<battle.HSkillFxMgr>.instance.PlayFx(skillCfg.cfgEffect.startSelfFx, parent, Vector2.zero, Vector2.zero);
                SoundMgr.instance.PlayBattleEffectSound(skillCfg.cfgEffect.startSound);
            }
        }
    }

    public void Rotate(Vector2 delta)
    {
        if (cardModel != null)
        {
            // Spins the model about its own downward axis by delta.x degrees.
            cardModel.transform.Rotate(Vector3.down, delta.x, Space.Self);
        }
    }
}
