/*
 * Exercises the card screens by logging in with cards.json, opening panels through the Open_View
 * message and feeding server frames straight into the client dispatcher. It then reads the drawn
 * UI through GameRun paths and the data through UICardDataMgr. The small helpers below wrap the
 * usual steps: opening a panel, pumping frames, waiting for a node to appear or go away, and
 * waiting for a label to read a given text. Card detail paging follows the list that
 * GetByCareerList last built, so tests that page call it with All first.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The card collection, a card's detail and growth (skills, star-up, advance, crystals), super
    // evolution, decompose, the universal-piece exchange, the new-card popup and the pokedex. cards.json is
    // login.json (player Tester, now level 20 with 10 skill points) with four cards: Swordsman (id 1, lv 12,
    // 2 stars, skills Slash lv 3 and Whirlwind, an attack crystal), Mage (id 3, lv 10), Archer (id 2, lv 8),
    // Guardian (id 4, lv 5, can advance); a bag of 52000 gold, 860 diamonds, 30 Swordsman pieces, 5 universal
    // pieces, 5 advance stones and two crystals; and the card and compound answers.
    public class CardsTests
    {
        /// <summary>
        /// The shared card data manager that every assert reads from. Its state is rebuilt by each
        /// LogIn.
        /// </summary>
        static UICardDataMgr Cards
        {
            get { return PureSingleton<UICardDataMgr>.instance; }
        }

        /// <summary>Hands a frame to the program's dispatcher, as the socket pump does.</summary>
        static void Frame(ENetModule module, int cmd, string json)
        {
            // The null second argument is passed to ProcessNetMessage as it stands. The frame is
            // handled at once, before any GameRun time passes, so list asserts can follow a frame
            // directly.
            GameSocket.Instance.clientCallback.ProcessNetMessage(new Msg { module = (int)module, cmd = cmd, json = json }, null);
        }

        static void Open(EPanelID id, object data = null)
        {
            // With no data the panel id is posted alone. Any other data is wrapped in a PanelData,
            // the two-argument form the panel's InitData receives. The 0.1-second run then lets
            // the panel build.
            if (data == null)
                MessageCenter.PostMessage(EMessage.Open_View, id);
            else
                MessageCenter.PostMessage(EMessage.Open_View, id, new PanelData(data));
            GameRun.Run(0.1f);
        }

        static void WaitFor(string path)
        {
            // Runs the game until the node exists, giving RunUntil a limit of 5. On failure the
            // message includes a dump of the current screen.
            Assert.True(GameRun.RunUntil(() => GameRun.Find(path) != null, 5), "no " + path + "\n" + GameRun.Screen());
        }

        static void WaitGone(string path)
        {
            Assert.True(GameRun.RunUntil(() => GameRun.Find(path) == null, 5), "still " + path + "\n" + GameRun.Screen());
        }

        static void WaitLabel(string path, string text)
        {
            // The RunUntil result is ignored here, so a timeout fails on the Assert.Equal below,
            // which then reports the label's actual text.
            GameRun.RunUntil(() => GameRun.Find(path) != null && GameRun.Label(path) == text, 5);
            Assert.Equal(text, GameRun.Label(path));
        }

        /// <summary>Logs in and opens the detail of the Swordsman on the given tab.</summary>
        static void OpenSwordsman(EUICardAction tab)
        {
            GameRun.LogIn("cards.json");
            // Builds the All career list first, so the detail's left and right arrows page through
            // every card.
            Cards.GetByCareerList(EUICareerType.All);
            Open(EPanelID.Card, new UICardPanelData(Cards.GetCard(1), tab));
        }

        [Fact]
        public void Collection_ListsCardsByCareer_OpensDetailAndPieces()
        {
            GameRun.LogIn("cards.json");
            Open(EPanelID.CardLibrary);
            // The grid comes in level order: Swordsman at 12, then Mage at 10. Card3 exists
            // because there are four cards.
            Assert.Equal("Swordsman", GameRun.Label("CardLibrary/Scroll View/Grid/Card0/Name"));
            Assert.Equal("Mage", GameRun.Label("CardLibrary/Scroll View/Grid/Card1/Name"));
            Assert.NotNull(GameRun.Find("CardLibrary/Scroll View/Grid/Card3"));
            Assert.Equal("Universal pieces: 5", GameRun.Label("CardLibrary/wanning/PieceNum"));

            // The Cane (mage) tab lists the Mage alone; tapping it opens its detail.
            GameRun.Click("CategoryPanel/Guide_Cards_TapBtn5");
            Assert.Equal("Mage", GameRun.Label("CardLibrary/Scroll View/Grid/Card0/Name"));
            Assert.Null(GameRun.Find("CardLibrary/Scroll View/Grid/Card1"));
            GameRun.Click("CardLibrary/Scroll View/Grid/Card0");
            Assert.Equal("Mage", GameRun.Label("Card/CenterPart/StarsAndName/QualityAndName/Name"));
            // Going back must restore the library, so the test waits for its first card to
            // reappear.
            UIManager.Instance.BackNavigation();
            WaitFor("CardLibrary/Scroll View/Grid/Card0");

            // The pieces tab lists the same cards as pieces; a piece's button asks to decompose it.
            GameRun.Click("TapSelect/Guide_Card_TapBtn2");
            // On the pieces tab the card entries are replaced by piece items, so Card0 is gone.
            Assert.Null(GameRun.Find("CardLibrary/Scroll View/Grid/Card0"));
            GameRun.Click("Guide_Card_PieceItem0/Guide_Card_PieceItemBtn0");
            Assert.NotNull(GameRun.Find("CardDecompose/ConfirmBtn"));
        }

        [Fact]
        public void Collection_OpensOnTheTabItIsAskedFor()
        {
            GameRun.LogIn("cards.json");
            Open(EPanelID.CardLibrary, EUICardType.Debris);
            Assert.NotNull(GameRun.Find("CardLibrary/Scroll View/Grid/Guide_Card_PieceItem0"));
            Assert.Null(GameRun.Find("CardLibrary/Scroll View/Grid/Card0"));
        }

        [Fact]
        public void PieceList_HeldPieceShowsItsCard_ReleaseHidesIt()
        {
            GameRun.LogIn("cards.json");
            Open(EPanelID.CardLibrary);
            GameRun.Click("TapSelect/Guide_Card_TapBtn2");
            GameObject piece = GameRun.Find("CardLibrary/Scroll View/Grid/Guide_Card_PieceItem0");
            // Holding a piece for half a second shows its card's details, and releasing it takes
            // them down.
            UICamera.Press(piece, true);
            GameRun.Run(0.5f);
            Assert.Equal("Swordsman", GameRun.Label("ItemDetails/Content/Name"));
            UICamera.Press(piece, false);
            WaitGone("ItemDetails/Content/Name");
        }

        [Fact]
        public void Detail_ModelIsOnTheUIILayer_DragOnTheBackgroundTurnsIt()
        {
            OpenSwordsman(EUICardAction.Upgrade);
            // The model camera renders layer UII (8) alone, where the model root and its base are.
            Assert.Equal(1 << 8, GameRun.Find("Model_card_1001").GetComponent<Camera>().cullingMask);
            Assert.Equal(8, GameRun.Find("Model_card_1001/ModelObject").layer);
            Assert.Equal(8, GameRun.Find("Model_card_1001/ModelObject/dizuo(Clone)").layer);
            Transform model = GameRun.Find("Model_card_1001/ModelObject/CardModel").transform;
            // The expected turn is 30 degrees about the downward axis for a 30-pixel drag, applied
            // after the current rotation. From an identity start that gives y ≈ -0.2588 and w ≈
            // 0.9659. Only y and w are compared, to 4 decimal places.
            Quaternion turned = model.localRotation * Quaternion.AngleAxis(30f, Vector3.down);
            UICamera.Drag(GameRun.Find("Card/PanelBg"), new Vector2(30f, 0f));
            Assert.Equal(turned.y, model.localRotation.y, 4);
            Assert.Equal(turned.w, model.localRotation.w, 4);
        }

        [Fact]
        public void Detail_ShowsStatsStarsAndLevel_PagesThroughTheCareerList()
        {
            GameRun.LogIn("cards.json");
            Cards.GetByCareerList(EUICareerType.All);
            Open(EPanelID.Card, new UICardPanelData(Cards.GetCard(1), EUICardAction.Upgrade));
            Assert.Equal("1200", GameRun.Label("Card/CardData/HP/Value"));
            Assert.Equal("1.5", GameRun.Label("Card/CardData/JUM/Value"));
            Assert.Equal("LV 12", GameRun.Label("CenterPart/LevelAndFighting/LevelAndFight/Level/Label"));
            // The current experience, 100, is wrapped in a red color tag, followed by the amount
            // needed, 600.
            Assert.Equal("[ff0000]100[-]/600", GameRun.Label("CenterPart/LevelAndFighting/Exp/Expadd"));
            // The 2-star Swordsman has a Star2 node but no Star3 node.
            Assert.NotNull(GameRun.Find("StarsAndName/Stars/Star2"));
            Assert.Null(GameRun.Find("StarsAndName/Stars/Star3"));
            // First of the list: no left arrow; the right arrow steps to the next card by level.
            Assert.Null(GameRun.Find("RightAndLeft/L_buttom"));
            GameRun.Click("RightAndLeft/R_buttom");
            Assert.Equal("Mage", GameRun.Label("Card/CenterPart/StarsAndName/QualityAndName/Name"));
            Assert.Equal("800", GameRun.Label("Card/CardData/HP/Value"));
            Assert.NotNull(GameRun.Find("RightAndLeft/L_buttom"));
        }

        [Fact]
        public void Skill_LevelUpRequestChangesTheLevel_NoPointsOffersToBuy()
        {
            OpenSwordsman(EUICardAction.Skill);
            string row = "PopRobotSkill/Grid/PART_Skill0/";
            Assert.Equal("Slash", GameRun.Label(row + "SkillName"));
            // Slash is at level 3 and costs 300 gold to level up. The second skill shows an
            // advance button.
            Assert.Equal("LV:3", GameRun.Label(row + "SkillLevel/LV"));
            Assert.Equal("300", GameRun.Label(row + "SkillLevel/Cost/CostGold/Label"));
            Assert.NotNull(GameRun.Find("PART_Skill1/SkillAdvanced/Guide_CardInfo_SkillAdvanced1"));

            GameRun.Click(row + "SkillLevel/Guide_CardInfo_SkillUpLv0");
            WaitLabel(row + "SkillLevel/LV", "LV:4");
            // The level-up succeeds, and the skill points drop from 10 to 9.
            WaitLabel("PopRobotSkill/SkillPoint/Num", "9");

            // With no skill points the level-up offers skill points for diamonds; OK buys them.
            PlayerData.playerVo.skillPoint = 0;
            GameRun.Click(row + "SkillLevel/Guide_CardInfo_SkillUpLv0");
            Assert.Equal("Not enough skill points. Buy for 20 diamonds?", GameRun.Label("Dialog/Label"));
            GameRun.Click("Dialog/OkBtn");
            Assert.True(GameRun.RunUntil(() => PlayerData.playerVo.skillPoint == 20, 5));
            // Buying only adds the 20 points. The skill stays at level 4, so the purchase does not
            // also level it up.
            Assert.Equal("LV:4", GameRun.Label(row + "SkillLevel/LV"));
        }

        [Fact]
        public void Evolve_StarUpAndAdvance_SendTheRequestsAndShowTheNewCard()
        {
            OpenSwordsman(EUICardAction.Evolve);
            Assert.Equal("Gold cost: 2000", GameRun.Label("RobotPiece/GoldCost"));
            // The label reads held over needed: 30 Swordsman pieces against the 20 that the
            // star-up needs.
            Assert.Equal("30/20", GameRun.Label("RobotPiece/Grid/Piece0/Num"));
            Assert.NotNull(GameRun.Find("SuperEvolve/BtnEvolve"));
            // The Swordsman offers super evolution and not a normal advance.
            Assert.Null(GameRun.Find("PopRobotEvolve/NormalEvolve"));
            GameRun.Click("RobotPiece/BtnAddStar");
            // The star goes from 2 to 3 once the reply arrives. The Star3 node appears only when
            // the card is redrawn.
            Assert.True(GameRun.RunUntil(() => Cards.GetCard(1).star == 3, 5));
            // The card redraws after the star effect.
            WaitFor("StarsAndName/Stars/Star3");

            // The Guardian advances: its advance stone and gold are enough, the reply turns it into the Iron Guardian.
            GameRun.Click("RightAndLeft/R_buttom");
            GameRun.Click("RightAndLeft/R_buttom");
            GameRun.Click("RightAndLeft/R_buttom");
            Assert.Equal("Guardian", GameRun.Label("Card/CenterPart/StarsAndName/QualityAndName/Name"));
            Assert.Equal("Gold cost: 5000", GameRun.Label("NormalEvolve/GoldCost"));
            GameRun.Click("NormalEvolve/Guide_CardInfo_BtnNormalEvolve");
            // The advance reply changes the card's baseId to 1005 while keeping card id 4. The
            // name then becomes Iron Guardian.
            Assert.True(GameRun.RunUntil(() => Cards.GetCard(4).baseId == 1005, 5));
            WaitLabel("Card/CenterPart/StarsAndName/QualityAndName/Name", "Iron Guardian");
        }

        [Fact]
        public void SuperEvolution_PicksTheFormShowsTheCostAndConfirms()
        {
            OpenSwordsman(EUICardAction.Evolve);
            GameRun.Click("SuperEvolve/BtnEvolve");
            WaitLabel("CardEvolution/CenterPart/StarsAndName/QualityAndName/Name", "Sword Master");
            // Opened again, the pooled form items show again.
            GameRun.Click("CardEvolution/CloseBtn");
            WaitGone("CardEvolution/ConfirmBtn");
            GameRun.Click("SuperEvolve/BtnEvolve");
            WaitFor("CardEvolution/SelectCardPanel/Grid");
            Assert.Equal("Sword Master", GameRun.Label("SelectCardPanel/Grid/PART_Card(Clone)/Name"));
            // The super evolution costs 10000 gold, and its first condition item shows 3.
            Assert.Equal("10000", GameRun.Label("CardEvolution/GoldCost/GoldCost"));
            Assert.Equal("3", GameRun.Label("Condition/Grid/PART_Item0/Num"));
            GameRun.Click("CardEvolution/ConfirmBtn");
            WaitGone("CardEvolution/ConfirmBtn");
            // The confirm reply changes the Swordsman's baseId to 2001, the Sword Master form.
            Assert.Equal(2001, Cards.GetCard(1).baseId);
            WaitLabel("Card/CenterPart/StarsAndName/QualityAndName/Name", "Sword Master");
        }

        [Fact]
        public void Crystal_SlotsShowTheEquipped_EquipAndUnload()
        {
            OpenSwordsman(EUICardAction.Rune);
            string group = "jingneng/CardJingneng0/";
            // The first promotion attribute reads 10 while only one crystal is equipped.
            Assert.Equal("10", GameRun.Label(group + "Promotion/Attribute0/Value"));
            // Slot 0 holds the equipped attack crystal, so slot 1 is the empty slot marked CanAdd.
            Assert.NotNull(GameRun.Find(group + "3Grid/Item1/CanAdd"));
            GameRun.Click(group + "3Grid/Item1");
            // Both attack crystals fit the empty slot; picking one shows its attributes and equips it.
            Assert.NotNull(GameRun.Find("Card_EquipRune/CanEquipPanel/Grid/PART_Jingneng(Clone)"));
            GameRun.Click("CanEquipPanel/Grid/PART_Jingneng(Clone)/Equip");
            Assert.Contains("+10", GameRun.Label("WillEquipInfor/FixedAttribute/Label"));
            GameRun.Click("Card_EquipRune/Guide_Card_JingnengEquipBtn");
            WaitGone("Card_EquipRune/Guide_Card_JingnengEquipBtn");
            // After equipping there are two crystals, and the attribute reads 30.
            Assert.Equal(2, Cards.GetCard(1).crystalVos.Count);
            WaitLabel(group + "Promotion/Attribute0/Value", "30");

            // The equipped slot unloads.
            GameRun.Click(group + "3Grid/Item0");
            GameRun.Click("Card_EquipRune/UnloadBtn");
            WaitGone("Card_EquipRune/UnloadBtn");
            Assert.Empty(Cards.GetCard(1).crystalVos);
        }

        [Fact]
        public void EquipSlots_MarkAFreeSlotThatAnUnequippedItemFits()
        {
            GameRun.LogIn("cards.json");
            // The Swordsman wears weapon 30001 and helmet 30002; the bag holds one unequipped weapon.
            Frame(ENetModule.Equipment, (int)EEquipCmd.EQUIP_SYNC_PACKAGE_INFO, "{\"result\":0,\"equipList\":[{\"id\":5,\"equipId\":30001}]}");
            Cards.GetByCareerList(EUICareerType.All);
            Open(EPanelID.Card, new UICardPanelData(Cards.GetCard(1), EUICardAction.Equip));
            Assert.NotNull(GameRun.Find("Equipments/Guide_Card_PART_Equip0/HaveEquip"));
            Assert.Null(GameRun.Find("Equipments/Guide_Card_PART_Equip1/HaveEquip"));
            // The red point is set for the Swordsman, which has a free slot that the item fits,
            // and not for the Mage.
            Assert.True(PureSingleton<RedPointManager>.instance.GetCardEquipPoint(1));
            Assert.False(PureSingleton<RedPointManager>.instance.GetCardEquipPoint(3));
        }

        [Fact]
        public void Decompose_AsksWithThePiecesThenRemovesTheCard()
        {
            GameRun.LogIn("cards.json");
            Open(EPanelID.CardDecompose, Cards.GetCard(3));
            // The Mage at 3 stars gives 15 Mage pieces.
            Assert.Equal("Mage", GameRun.Label("CardDecompose/DecompGrid/PART_Card/Name"));
            // 15 is the number of Mage pieces the decompose would give.
            Assert.Equal("15", GameRun.Label("Panel/Grid/PART_RewardItem/PART_Item/Num"));
            GameRun.Click("CardDecompose/ConfirmBtn");
            WaitGone("CardDecompose/ConfirmBtn");
            Assert.Null(Cards.GetCard(3));
            // The confirmed decompose removes card 3, leaving three of the four cards.
            Assert.Equal(3, Cards.cardAllList.Count);
        }

        [Fact]
        public void ChangePiece_ExchangesUniversalPiecesForCardPieces()
        {
            // The star-up's piece slot opens the exchange, its bar filled up to the 20 pieces the star-up needs.
            OpenSwordsman(EUICardAction.Evolve);
            GameRun.Click("RobotPiece/Grid/Piece0");
            WaitFor("CardChangePiece/Change1Btn");
            Assert.Equal("Exchange for Swordsman piece", GameRun.Label("CardChangePiece/Label"));
            // The bar shows the held Swordsman pieces against the 20 that the star-up needs. The
            // button for the larger exchange is capped at the 5 universal pieces.
            Assert.Equal("30/20", GameRun.Label("suipian/jindu/Label"));
            Assert.Equal("Exchange 5", GameRun.Label("Change10Btn/Label"));
            GameRun.Click("CardChangePiece/Change1Btn");
            // One exchange turns one universal piece into one Swordsman piece: the bar goes from
            // 30 to 31, and the button drops from 5 to 4.
            WaitLabel("suipian/jindu/Label", "31/20");
            Assert.Equal("Exchange 4", GameRun.Label("Change10Btn/Label"));

            // Opened again with other data or with none, it no longer shows the Swordsman piece nor exchanges it.
            foreach (object other in new object[] { "piece", null })
            {
                GameRun.Click("RobotPiece/Grid/Piece0");
                // The exchange opened from the slot has the piece's icon set.
                Assert.NotNull(GameRun.Find("bianh/PART_Item_10/Icon").GetComponent<UITexture>().mainTexture);
                // Reopening the same panel with a string, or with no data, must clear that icon.
                // The loop runs this check for both kinds of data.
                Open(EPanelID.CardChangePiece, other);
                Assert.Null(GameRun.Find("bianh/PART_Item_10/Icon").GetComponent<UITexture>().mainTexture);
                GameRun.Click("CardChangePiece/Change1Btn");
                GameRun.Run(0.5f);
                // Item 11001's count stays at the 31 reached above, so the reopened panel
                // exchanged nothing.
                Assert.Equal(31, PureSingleton<UIBagDataMgr>.instance.GetItemNum(11001));
            }
        }

        [Fact]
        public void GetCard_PushedCardsPopUpOneAfterAnother_HeldInBattle()
        {
            GameRun.LogIn("cards.json");
            // Two pushes arrive together. Their popups queue and are shown one at a time in
            // arrival order.
            Frame(ENetModule.Card, (int)ECardCmd.PUSH_ADD_CARD, "{\"cardId\":7,\"baseId\":1002,\"level\":1,\"star\":1,\"career\":2,\"name\":\"Archer\"}");
            Frame(ENetModule.Card, (int)ECardCmd.PUSH_ADD_CARD, "{\"cardId\":8,\"baseId\":1004,\"level\":1,\"star\":1,\"career\":3,\"name\":\"Guardian\"}");
            GameRun.Run(0.1f);
            Assert.Equal("Archer", GameRun.Label("GetCard/Name"));
            // The second card is already in the collection while its popup is still waiting.
            Assert.NotNull(Cards.GetCard(8));
            GameRun.Click("GetCard/CloseBtn");
            Assert.Equal("Guardian", GameRun.Label("GetCard/Name"));
            GameRun.Click("GetCard/CloseBtn");
            Assert.Null(GameRun.Find("GetCard/Name"));

            // In battle the popup waits for the way back to town.
            PureSingleton<battle.HBattleDataMgr>.instance.IsBattleScene = true;
            Frame(ENetModule.Card, (int)ECardCmd.PUSH_ADD_CARD, "{\"cardId\":9,\"baseId\":1003,\"level\":1,\"star\":1,\"career\":4,\"name\":\"Mage\"}");
            GameRun.Run(0.1f);
            Assert.Null(GameRun.Find("GetCard/Name"));
            battle.HBattleExitUtil.ExitBattle();
            WaitFor("MainCity");
            WaitLabel("GetCard/Name", "Mage");
            GameRun.Click("GetCard/CloseBtn");
        }

        [Fact]
        public void Pokedex_ListsCardsByCareer_ShowsASkillList()
        {
            GameRun.LogIn("cards.json");
            Open(EPanelID.Pokedex);
            Assert.NotNull(GameRun.Find("Pokedex/Scroll View/Grid/Card3"));
            Assert.Null(GameRun.Find("Pokedex/Scroll View/Grid/Card4"));
            GameRun.Click("Pokedex/CategoryPanel/Btn4");
            Assert.Equal("Guardian", GameRun.Label("Pokedex/Scroll View/Grid/Card0/Name"));
            Assert.Null(GameRun.Find("Pokedex/Scroll View/Grid/Card1"));
            GameRun.Click("Pokedex/CategoryPanel/Btn2");
            GameRun.Click("Pokedex/Scroll View/Grid/Card0");
            Assert.Equal("Swordsman", GameRun.Label("PokedexInfo/Name"));
            Assert.Contains("SkillView/Panel/Grid/PART_PokedexSkill(Clone)/SkillName  [label=\"Slash\"]", GameRun.Screen());
            Assert.Contains("SkillView/Panel/Grid/PART_PokedexSkill(Clone)/SkillName  [label=\"Whirlwind\"]", GameRun.Screen());
        }

        [Fact]
        public void CardList_KeepsLevelThenFightingOrder_OnAddAndChange()
        {
            GameRun.LogIn("cards.json");
            List<long> Ids()
            {
                return Cards.cardAllList.ConvertAll(a => a.cardId);
            }
            // The list is sorted by level, highest first: 1 at 12, 3 at 10, 2 at 8, 4 at 5.
            Assert.Equal(new long[] { 1, 3, 2, 4 }, Ids());
            // A level-8 card stronger than the Archer goes in before it.
            Frame(ENetModule.Card, (int)ECardCmd.PUSH_ADD_CARD, "{\"cardId\":5,\"baseId\":1002,\"level\":8,\"fighting\":2500,\"career\":2,\"name\":\"Archer\"}");
            // At equal level the higher fighting value goes first, so new card 5 at level 8 with
            // 2500 fighting lands just before the Archer.
            Assert.Equal(new long[] { 1, 3, 5, 2, 4 }, Ids());
            GameRun.Click("GetCard/CloseBtn");
            // The Guardian levels past the Mage.
            Frame(ENetModule.Card, (int)ECardCmd.PUSH_CHANGE_CARD, "{\"cardId\":4,\"baseId\":1004,\"level\":11,\"fighting\":3000,\"career\":3,\"name\":\"Guardian\"}");
            // A change push re-sorts the list: the Guardian at level 11 moves between the
            // Swordsman at 12 and the Mage at 10.
            Assert.Equal(new long[] { 1, 4, 3, 5, 2 }, Ids());
            Frame(ENetModule.Card, (int)ECardCmd.PUSH_REMOVE_CARD, "{\"cardId\":3}");
            // A remove push drops card 3 and keeps the others in their order.
            Assert.Equal(new long[] { 1, 4, 5, 2 }, Ids());
        }

        [Fact]
        public void CareerFilter_AndPaging_StayInsideTheChosenCareer()
        {
            GameRun.LogIn("cards.json");
            List<CardVo> archers = Cards.GetByCareerList(EUICareerType.Arch);
            Assert.Single(archers);
            Assert.Equal(2, archers[0].cardId);
            // Paging at both ends of a one-card view stays on the card.
            Assert.Same(archers[0], Cards.GetCardLibliryNext(archers[0]));
            Assert.Same(archers[0], Cards.GetCardLibliryPrevious(archers[0]));
            Assert.Empty(Cards.GetByCareerList(EUICareerType.Pet));
            Assert.Equal(4, Cards.GetByCareerList(EUICareerType.All).Count);
            // After the All list is rebuilt, next from the Swordsman is the Mage, the second card
            // by level.
            Assert.Same(Cards.GetCard(3), Cards.GetCardLibliryNext(Cards.GetCard(1)));
        }

        [Fact]
        public void Costs_StarUpAndPiecesFollowTypeAndStar_MaxStarHasNone()
        {
            GameRun.LogIn("cards.json");
            CardVo sword = Cards.GetCard(1);
            // At 2 stars the Swordsman's star-up costs 2000 gold and 20 pieces, and its piece row
            // value is 10.
            Assert.Equal(2000, sword.UpstarCfg.coin);
            Assert.Equal(new List<int> { 20 }, sword.UpstarCfg.num);
            Assert.Equal(10, sword.PcsCfg.value[0]);
            sword.star = 7;
            // At 7 stars there is no star-up row. The piece row still resolves, now with the value
            // 35.
            Assert.Null(sword.UpstarCfg);
            Assert.Equal(35, sword.PcsCfg.value[0]);
            // An evolved card (type 1) reads its own rows.
            sword.baseId = 2001;
            sword.star = 1;
            // The same card under baseId 2001 at 1 star reads the evolution rows, with a cost of
            // 1000 gold.
            Assert.Equal(1000, sword.UpstarCfg.coin);
            Assert.Equal(ECardType.Evolution, sword.cfg.type);
        }
    }
}
