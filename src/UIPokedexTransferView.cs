/*
 * Binds a model texture and a name label, and on hide tears down any model it holds, clearing the
 * texture before destroying the model.
 */
using battle;

    public class UIPokedexTransferView : UIPokedexBaseView
    {
        UIModel model;
        UITexture ModelTexture;
        UILabel CardName;

        public UIPokedexTransferView(UnityEngine.GameObject go) : base(go)
        {
        }

        public override void OnBindElements()
        {
            ModelTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "model");
            CardName = GameObjectUtil.FindChildComponent<UILabel>(go, "TranName/Label");
        }

        public override void UpdateView()
        {
        }

        public void ModelDestroy()
        {
            if (model != null)
            {
                ModelTexture.mainTexture = null;
                model.Destroy();
                // Nulling the field makes later calls, such as a repeated hide, do nothing.
                model = null;
            }
        }

        public override void HideView()
        {
            base.HideView();
            ModelDestroy();
        }
    }
