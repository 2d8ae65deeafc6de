// The host's part that the Unity editor's scene does: builds the demo scene of the game in code,
// with the scripts' own classes, their fields set and their events' listeners added as the
// inspector would. Positions lie on one line: Hermit -6, herb bush -3, player 0, Elder 3, gate 6,
// far portal 20, Congratulations 23.
using UnityEngine;
using UnityEngine.UI;

public static class DemoScene
{
    public static void Build()
    {
        // Starts from an empty engine; each test builds the scene anew, and tests find objects by
        // type, so leftovers from an earlier scene would be found first.
        Engine.Reset();

        var controller = Place<PlayerController>("Player", 0);
        // The camera sits at z -10 so that the scene's objects at z 0 lie in front of it.
        controller.cameraToFollow = Add<Camera>("Camera", null);
        controller.cameraToFollow.transform.position = new Vector3(0, 0, -10);
        controller.PlayCanvas = Add<Canvas>("PlayCanvas", null);
        var play = controller.PlayCanvas.transform;

        var npcManager = Add<NpcManager>("NpcManager", null);
        npcManager.NpcInRangeIndicator = Add<Text>("NpcPrompt", play);
        var mapItemsManager = Add<MapItemsManager>("MapItemsManager", null);
        mapItemsManager._mapItemIndicator = Add<Text>("MapItemPrompt", play);
        var portalManager = Add<PortalManager>("PortalManager", null);
        portalManager.PortalInRangeIndicator = Add<Text>("PortalPrompt", play);
        portalManager.Player = controller;
        // One ConversationManager is shared by the player and the NpcManager, so both drive the
        // same dialogue box.
        var conversationManager = controller.ConversationManager = npcManager.ConversationManager = Add<ConversationManager>("ConversationManager", null);
        conversationManager.renderer = Add<Image>("DialogueBox", play);
        // The dialogue box and its text start hidden; the tests expect no "[DialogueBox]" on
        // screen until a talk opens it.
        conversationManager.renderer.enabled = false;
        conversationManager.textControl = Add<Text>("DialogueText", conversationManager.renderer.transform);
        conversationManager.textControl.enabled = false;
        var dialogueManager = conversationManager.dialogueManager = Add<DialogueManager>("DialogueManager", null);
        var skillManager = Add<SkillManager>("SkillManager", null);
        var prefabs = new GameObject("Prefabs");
        // Templates kept under this inactive object are not active in the hierarchy, so they
        // neither show nor act. Their copies are made under other parents.
        prefabs.SetActive(false);

        // Menus: the quest log starts disabled, and OpenQuest enables it.
        var questManager = controller.QuestManager = npcManager.QuestManager = Add<QuestManager>("QuestManager", null);
        questManager.enabled = false;
        var quests = Menu<QuestListItem, QuestScript>(questManager, "Quests", controller, prefabs);
        questManager.Name = Add<Text>("QuestName", quests);
        questManager.Description = Add<Text>("QuestDescription", quests);
        questManager.TasksPanel = new GameObject("Tasks");
        questManager.TasksPanel.transform.parent = quests;
        questManager.RewardsPanel = new GameObject("Rewards");
        questManager.RewardsPanel.transform.parent = quests;
        var task = Add<QuestTaskHandler>("Task", prefabs.transform);
        task.Target = task.gameObject.AddComponent<Text>();
        task.Phase = Add<Text>("Phase", task.transform);
        task.Completed = Add<Image>("Done", task.transform);
        questManager.TaskPrefab = task.gameObject;
        var reward = Add<QuestRewardListItem>("Reward", prefabs.transform);
        reward.Target = reward.gameObject.AddComponent<Text>();
        questManager.RewardPrefab = reward.gameObject;

        var inventoryManager = controller.InventoryManager = Add<InventoryManager>("InventoryManager", null);
        inventoryManager.QuestManager = questManager;
        // Herbs start at 0 and coins at 3. The inventory screen lists only held items, so Herbs
        // appears only after the bush is picked.
        var herbs = Item(inventoryManager, "herbs", "Herbs", 0, 5, "Fragrant herbs for the Elder.");
        Item(inventoryManager, "coins", "Coins", 3, 10, "A few copper coins.");
        var inventory = Menu<InventoryListItem, ItemScript>(inventoryManager, "Inventory", controller, prefabs);
        inventoryManager.MaxItems = Add<Text>("Count", inventory);
        inventoryManager.ItemName = Add<Text>("ItemName", inventory);
        inventoryManager.Description = Add<Text>("ItemDescription", inventory);
        inventoryManager.ItemRender = Add<Image>("Picture", inventory);

        var end = Place<Congratulations>("Congratulations", 23);
        end.Controller = controller;
        end.PlayCanvas = controller.PlayCanvas;
        end.CanvasToShow = Add<Canvas>("EndCanvas", null);
        end.CanvasToShow.gameObject.AddComponent<Text>().text = "Congratulations! You have finished the adventure.";
        // The end canvas stays hidden until the Congratulations trigger shows it.
        end.CanvasToShow.gameObject.SetActive(false);

        // The quest: collect two herbs, talk with the Elder, answer the Hermit's riddle.
        var quest = Add<QuestScript>("Quest", questManager.transform);
        quest.Code = "herbs";
        quest.QuestName = "Herbs for the Elder";
        quest.Description = "The Elder needs herbs and a riddle's answer.";
        questManager.AllQuests.Add(quest);
        var collect = quest.gameObject.AddComponent<CollectItems>();
        // Phases 1 to 3 set the order. A later task starts only after the earlier one completes,
        // and after the third the quest's phase reaches 4.
        collect.Phase = 1;
        collect.RequiredItem = herbs;
        collect.Count = 2;
        var talk = quest.gameObject.AddComponent<TalkWithSomeone>();
        talk.Phase = 2;
        talk.NpcId = "elder";
        talk.NpcName = "the Elder";
        var riddle = quest.gameObject.AddComponent<AnswerRiddleQuestTask>();
        riddle.Phase = 3;
        // Must equal answer.RiddlePhrase on the Hermit, or his hint never solves the task.
        riddle.RequiredAnswer = "a candle";
        riddle.Phrase = Phrase<StaticPhrase>(quest.gameObject, true, "What grows shorter as it burns?");
        // The order here is the order of the task statuses the tests check.
        quest.Tasks.AddRange(new QuestTask[] { collect, talk, riddle });
        var skillReward = quest.gameObject.AddComponent<SkillQuestReward>();
        skillReward.Skill = "climb";
        quest.QuestRewards.AddRange(new QuestReward[] { skillReward, quest.gameObject.AddComponent<GiveInventoryQuestReward>() });

        // The Elder: phase lines for the quest, then a one-time welcome, then a static line.
        Npc("Elder", "elder", 3);
        var elder = Dialogue(dialogueManager, "elder", questManager);
        var welcome = Phrase<OneTimePhrase>(elder.gameObject, true, "Welcome, traveller! Our village needs your help.");
        welcome.Next = Phrase<StaticPhrase>(elder.gameObject, true, "The Elder smiles at you.");
        // The chain is built from its end back, because each node takes the one after it. The
        // Elder's DialogueSystem gets the phase 1 node, and nodes whose phase does not match pass
        // to the next. Before the quest starts, the welcome answers.
        var phase4 = PhaseNode(elder, 4, "You solved the riddle! Let me teach you how to climb.", welcome);
        var phase3 = PhaseNode(elder, 3, "Have you found the answer to the Hermit's riddle?", phase4);
        var phase2 = PhaseNode(elder, 2, "The herbs! Now ask the Hermit in the west for his riddle's answer.", phase3);
        elder.DialogueSystem = PhaseNode(elder, 1, "Please bring me two herbs from the bush to the west.", phase2);
        var startQuest = elder.gameObject.AddComponent<StartQuestAction>();
        startQuest.QuestName = "herbs";
        startQuest.QuestManager = questManager;
        // Listeners run in the order they are added: the quest starts first, and only then is the
        // talk reported to the quests.
        elder.OnConversationStarted.AddListener(startQuest.Execute);
        elder.OnConversationStarted.AddListener(elder.NotifyConversation);
        var learn = elder.gameObject.AddComponent<SkillLearnedAction>();
        learn.SkillName = "climb";
        learn.SkillManager = skillManager;
        var remove = elder.gameObject.AddComponent<RemoveFromInventory>();
        remove.code = "herbs";
        remove.count = 2;
        // Reaching phase 4 teaches climb and takes the two herbs, leaving 0.
        phase4.OnDialoguePresented.AddListener(learn.Execute);
        phase4.OnDialoguePresented.AddListener(remove.Execute);

        // The herb bush gives two herbs and vanishes.
        var bush = Place<MapItemAction>("Herb bush", -3);
        bush.Name = "Herb bush";
        bush.Code = "bush";
        bush._MapItemsManager = mapItemsManager;
        var add = bush.gameObject.AddComponent<AddToInventoryAction>();
        add.code = "herbs";
        add.count = 2;
        // The herbs are added before the bush vanishes.
        bush.ActionToInvoke.AddRange(new BaseAction[] { add, bush.gameObject.AddComponent<CharacterDisapear>(), bush.gameObject.AddComponent<CharacterDissapearFinally>() });

        // The Hermit talks only to who holds two herbs, and tells the riddle's answer.
        var hermitRestrictor = Npc("Hermit", "hermit", -6).gameObject.AddComponent<ItemRestrictor>();
        hermitRestrictor.RequiredItem = herbs;
        // The bush gives exactly 2, so the walkthrough reaches the Hermit holding just enough.
        hermitRestrictor.RequiredCount = 2;
        hermitRestrictor.Message = "The Hermit ignores you: bring two herbs first.";
        hermitRestrictor.GetComponent<NpcScript>().Restrictors.Add(hermitRestrictor);
        var hermit = Dialogue(dialogueManager, "hermit", questManager);
        var random = hermit.gameObject.AddComponent<RandomDialogueSystem>();
        // The third node is inactive, so the random pick never gives it.
        random.AvailablePhrases = new DynamicDialogueSystem[]
        {
            Phrase<StaticPhrase>(hermit.gameObject, true, "Tall when young, short when old: a candle."),
            Phrase<StaticPhrase>(hermit.gameObject, true, "The answer you seek is a candle. Leave me be."),
            Phrase<StaticPhrase>(hermit.gameObject, false, "The Hermit has forgotten the answer.")
        };
        hermit.DialogueSystem = random;
        var answer = hermit.gameObject.AddComponent<AnswerRiddle>();
        answer.QuestManager = questManager;
        answer.RiddlePhrase = "a candle";
        hermit.OnConversationStarted.AddListener(answer.Execute);

        // The gate needs the climb skill and leads to the far portal.
        var climb = Portal(portalManager, "Gate", "gate", "far", 6).gameObject.AddComponent<SkillRestrictor>();
        climb.RequiredSkill = "climb";
        climb.SkillManager = skillManager;
        climb.Message = "The gate is too high: you need to know how to climb.";
        climb.GetComponent<PortalScript>().Restrictors.Add(climb);
        Portal(portalManager, "Far portal", "far", "gate", 20);

        // The action button reaches the ConversationManager before the other managers.
        controller.InvokedBasicAction.AddListener(conversationManager.InvokeAction);
        controller.InvokedBasicAction.AddListener(npcManager.InvokeAction);
        controller.InvokedBasicAction.AddListener(mapItemsManager.InvokeAction);
        controller.InvokedBasicAction.AddListener(portalManager.InvokeAction);
        npcManager._npcInRangeEvent.AddListener(npcManager.SetNpcInRange);
        mapItemsManager._mapItemInRange.AddListener(mapItemsManager.SetMapItemInRange);
        portalManager.OnPortalInRangeEvent.AddListener(portalManager.SetNpcInRange);
        conversationManager._conversationStarted.AddListener(conversationManager.StartConversation);
        conversationManager._conversationEnded.AddListener(conversationManager.EndConversation);
    }

    private static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    private static T Place<T>(string name, float x) where T : Component, new()
    {
        var component = Add<T>(name, null);
        component.transform.position = new Vector3(x, 0, 0);
        component.gameObject.AddComponent<Collider2D>();
        return component;
    }

    private static NpcScript Npc(string name, string id, float x)
    {
        var npc = Place<NpcScript>(name, x);
        npc.Name = name;
        npc.NpcId = id;
        // The NPC and its dialogue are matched by the same id string.
        npc.DialogueId = id;
        return npc;
    }

    private static PortalScript Portal(PortalManager manager, string name, string code, string target, float x)
    {
        var portal = Place<PortalScript>(name, x);
        portal.Name = name;
        portal.PortalCode = code;
        portal.TargetPortal = target;
        portal.PortalManager = manager;
        manager.Portals.Add(portal);
        return portal;
    }

    private static DialogueScript Dialogue(DialogueManager manager, string id, QuestManager questManager)
    {
        var dialogue = Add<DialogueScript>(id, manager.transform);
        dialogue.dialogueName = id;
        dialogue.NpcId = id;
        dialogue.QuestManager = questManager;
        dialogue.IsDynamicDialogue = true;
        return dialogue;
    }

    private static T Phrase<T>(GameObject owner, bool active, string phrase) where T : DynamicDialogueSystem, new()
    {
        var node = owner.AddComponent<T>();
        node.ActivePhrases = active;
        // Reflection reaches the field named "Phrase" on T. A T with no public instance field of
        // that name makes GetField return null, and SetValue then throws NullReferenceException.
        typeof(T).GetField("Phrase").SetValue(node, phrase);
        return node;
    }

    private static QuestPhaseRestrictedDialogue PhaseNode(DialogueScript dialogue, int phase, string phrase, DynamicDialogueSystem next)
    {
        var node = Phrase<QuestPhaseRestrictedDialogue>(dialogue.gameObject, true, phrase);
        // Every phase node watches the quest whose Code is "herbs".
        node.QuestName = "herbs";
        node.Phase = phase;
        node.QuestManager = dialogue.QuestManager;
        node.NextDialogueSystem = next;
        return node;
    }

    private static ItemScript Item(InventoryManager manager, string code, string name, int count, int max, string description)
    {
        var item = Add<ItemScript>(name, manager.transform);
        item.Code = code;
        item.Name = name;
        item.Count = count;
        item.MaxCount = max;
        item.Description = description;
        // The sprite is named after the item code, which the screen prints as "[Picture: herbs]".
        item.SpriteToRender = new Sprite { name = code };
        return item;
    }

    /// <summary>
    /// A hidden canvas with a title and a list, whose row prefab highlights the selected row.
    /// </summary>
    private static Transform Menu<TItem, TWrapped>(ListSelector<TItem, TWrapped> menu, string title, PlayerController controller, GameObject prefabs)
        where TItem : ListSelectorItem<TWrapped>, new()
    {
        menu.PlayerController = controller;
        menu.ComponentCanvas = Add<Canvas>(title, null);
        menu.ComponentCanvas.gameObject.AddComponent<Text>().text = title;
        menu.ComponentCanvas.gameObject.SetActive(false);
        menu.ListPresenter = new GameObject("List");
        menu.ListPresenter.transform.parent = menu.ComponentCanvas.transform;
        var row = Add<TItem>("Selected", prefabs.transform);
        row.Content = row.gameObject.AddComponent<Image>();
        // White with alpha 0, so an unselected row's image does not show.
        row.Content.color = new Color(1, 1, 1, 0);
        row.TextContent = row.gameObject.AddComponent<Text>();
        menu.Prefab = row.gameObject;
        return menu.ComponentCanvas.transform;
    }
}
