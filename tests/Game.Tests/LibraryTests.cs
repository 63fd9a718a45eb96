/*
 * Calls library code the way a game caller would and checks only what a caller can observe. It
 * covers events dispatched by key, optional and two-sided values that are converted and branched,
 * text encoded or compressed and then restored, and delimited strings parsed into vectors and
 * lists. Unity objects are driven frame by frame through UnityHost. Each test builds its own
 * GameObjects and data and then reads handler arguments, callback flags, sprite names and label
 * text.
 */
using System;
using System.Collections.Generic;
using FP;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The library parts no screen uses yet, called as a caller would.
    public class LibraryTests
    {
        /// <summary>
        /// There are two keys so the event test can show that raising one key leaves the other
        /// key's handlers untouched.
        /// </summary>
        enum TestEvent
        {
            Opened,
            Closed,
        }

        [Fact]
        public void UIEventMgr_RaisedEventReachesItsHandler_RemovedOneDoesNot()
        {
            MultiTasks.UIThreadEventMgr.Init();
            var got = new List<object>();
            // The handler records every argument it receives, so the final list shows exactly
            // which raises reached it and in what order.
            Action<TestEvent, object> onOpened = (e, arg) => got.Add(arg);

            UIEventSystem.UIEventMgr.Register(TestEvent.Opened, onOpened);
            // Raise returns true here because a handler is registered for this key.
            Assert.True(UIEventSystem.UIEventMgr.Raise(TestEvent.Opened, "first"));
            // Raising Closed must not reach the Opened handler; if keys were mixed, got would also
            // hold "other slot".
            UIEventSystem.UIEventMgr.Raise(TestEvent.Closed, "other slot");
            UIEventSystem.UIEventMgr.Remove(TestEvent.Opened, onOpened);
            // Remove was given the same delegate instance, so this raise must not add "after
            // remove".
            UIEventSystem.UIEventMgr.Raise(TestEvent.Opened, "after remove");

            Assert.Equal(new object[] { "first" }, got);
        }

        [Fact]
        public void MaybeAndEither_MapAndBranch()
        {
            Maybe<string> just = Maybe.Create("card");
            Maybe<string> nothing = Maybe.Nothing<string>();

            // maybeT takes the value branch for a Just, where "card" has length 4, and the
            // fallback branch for Nothing, which gives -1.
            Assert.Equal(4, just.maybeT(s => s.Length, () => -1));
            Assert.Equal(-1, nothing.maybeT(s => s.Length, () => -1));

            // toEither puts a Just's value on the Left, with Dummy as the Right type; a Nothing
            // comes out as not Left.
            Either<string, Dummy> left = just.toEither();
            Assert.True(left.isLeft());
            Assert.False(nothing.toEither().isLeft());
            // For a Left, eitherT applies the first function, so "card" becomes "card!" and the
            // right-hand function is never called.
            Assert.Equal("card!", left.eitherT<string, string, Dummy>(s => s + "!", d => "none"));
            // Converting back yields a Maybe equal to the original, and a Nothing sent through
            // toEitherRight comes back as Nothing.
            Assert.True(left.toMaybe() == just);
            Assert.True(nothing.toEitherRight().toMaybe().isNothing());
        }

        [Fact]
        public void Util_DesAndGZip_RoundTripAText()
        {
            // Chinese characters, ASCII and JSON quotes together check that both round trips keep
            // multi-byte text intact.
            string text = "玩家 player_01 {\"gold\":100}";

            string encoded = Util.Encode(text);
            Assert.NotEqual(text, encoded);
            Assert.Equal(text, Util.Decode(encoded));

            // Compress returns bytes, and Decompress must return the same string, not just the
            // same bytes.
            byte[] zipped = Util.Compress(text);
            Assert.Equal(text, Util.Decompress(zipped));
        }

        [Fact]
        public void StringUtil_ParsersReadTheirFormats()
        {
            // '|' separates vectors and ',' separates components, so "1.5,2|3,4" gives (1.5, 2)
            // and (3, 4).
            List<Vector2> v2 = StringUtil.StringToVector2("1.5,2|3,4");
            Assert.Equal(2, v2.Count);
            Assert.Equal(1.5f, v2[0].x);
            Assert.Equal(4f, v2[1].y);

            // Here the separators are passed in, '|' between points and ';' between coordinates,
            // so "1;2;3" is a single point (1, 2, 3).
            List<Point3> p3 = StringUtil.StringToPoint3("1;2;3", '|', ';');
            Assert.Equal(new[] { 1, 2, 3 }, new[] { p3[0].x, p3[0].y, p3[0].z });

            // With the default separators, '|' splits lists and ',' splits items, so "1,2|3" gives
            // [[1, 2], [3]].
            List<List<int>> lists = StringUtil.GetListByString<int>("1,2|3");
            Assert.Equal(new[] { 1, 2 }, lists[0]);
            Assert.Equal(new[] { 3 }, lists[1]);
        }

        [Fact]
        public void VerifyInputLength_CountsTheTextBytes()
        {
            // 11 characters fit a 6..12 limit; 13 do not.
            Assert.True(VerifyInputUtil.VerifyInputLength("abcdefghijk", 6, 12));
            Assert.False(VerifyInputUtil.VerifyInputLength("abcdefghijklm", 6, 12));
        }

        [Fact]
        public void MovingTarget_ReportsStoppedOnceTheTargetStops()
        {
            // The target starts 200 units right of the origin; each of the 15 frames below moves
            // it 2 units closer, ending at 170.
            var target = new GameObject("GuideTarget");
            target.transform.localPosition = new Vector3(200, 0, 0);
            bool stopped = false;
            bool timedOut = false;

            // The 3 s argument bounds the wait: the first callback sets stopped and the second
            // sets timedOut.
            GuideView.MovingTarget.StartDelay(target, 3f, () => stopped = true, () => timedOut = true);
            // Slides towards the origin for 0.5 s, then stays; checks run at 1 s, 2 s and 3 s.
            for (int i = 0; i < 15; i++)
            {
                Vector3 p = target.transform.localPosition;
                target.transform.localPosition = new Vector3(p.x - 2, 0, 0);
                UnityHost.RunFrame();
            }
            // The test expects no stop report yet, even though the target has been still since 0.5
            // s; the 1 s check alone does not report it.
            UnityHost.RunSeconds(0.75f);
            Assert.False(stopped);

            // By the 2 s check the target has stayed at 170, and stopped must now be true while
            // the timeout has not fired.
            UnityHost.RunSeconds(1f);
            Assert.True(stopped);
            Assert.False(timedOut);

            // The timeout callback still fires at 3 s even after the stop was reported.
            UnityHost.RunSeconds(1f);
            Assert.True(timedOut);
        }

        [Fact]
        public void EquipRandomItem_EquippedItemShowsInItsSlot()
        {
            // The database gets one item per slot, with ids 0 and 1, so whichever item the button
            // picks has a matching slot view.
            InvDatabase db = new GameObject("ItemDatabase").AddComponent<InvDatabase>();
            db.items.Add(new InvBaseItem { id16 = 0, name = "Sword", slot = InvBaseItem.Slot.Weapon, iconName = "icon_sword" });
            db.items.Add(new InvBaseItem { id16 = 1, name = "Shield", slot = InvBaseItem.Slot.Shield, iconName = "icon_shield" });
            InvEquipment equipment = new GameObject("Hero").AddComponent<InvEquipment>();
            GameObject button = new GameObject("RandomItemButton");
            button.AddComponent<EquipRandomItem>().equipment = equipment;
            UIEquipmentSlot weaponSlot = MakeSlot(equipment, InvBaseItem.Slot.Weapon);
            UIEquipmentSlot shieldSlot = MakeSlot(equipment, InvBaseItem.Slot.Shield);

            // The item is chosen at random, so the lines below work out which slot it landed in
            // instead of assuming one.
            UICamera.Click(button);
            UnityHost.RunFrame();

            InvGameItem worn = equipment.GetItem(InvBaseItem.Slot.Weapon) ?? equipment.GetItem(InvBaseItem.Slot.Shield);
            Assert.NotNull(worn);
            UIEquipmentSlot shown = worn.baseItem.slot == InvBaseItem.Slot.Weapon ? weaponSlot : shieldSlot;
            UIEquipmentSlot empty = shown == weaponSlot ? shieldSlot : weaponSlot;
            Assert.Equal(worn.baseItem.iconName, shown.icon.spriteName);
            Assert.Equal(worn.name, shown.label.text);
            // The slot left without an item has its icon disabled rather than showing a stale
            // sprite.
            Assert.False(empty.icon.enabled);
        }

        /// <summary>
        /// Builds a slot view tied to the given equipment and slot, with a fresh sprite and label
        /// that the view fills from the equipped item.
        /// </summary>
        static UIEquipmentSlot MakeSlot(InvEquipment equipment, InvBaseItem.Slot slot)
        {
            GameObject go = new GameObject(slot + "Slot");
            UIEquipmentSlot ui = go.AddComponent<UIEquipmentSlot>();
            ui.equipment = equipment;
            ui.slot = slot;
            ui.icon = new GameObject("Icon").AddComponent<UISprite>();
            ui.label = new GameObject("Label").AddComponent<UILabel>();
            return ui;
        }
    }
}
