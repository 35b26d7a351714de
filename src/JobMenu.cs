/*
 * Builds the job board from parallel tables of durations, rewards and requirement triples filled
 * in Start. GenerateNewQuests clears the container, shuffles the paired Russian and English job
 * texts, and creates six Quest objects stacked down the screen with random terms. Clicking a quest
 * calls SelectQuest, which moves the highlight and shows the start button when
 * CatsManager.FillCats returns true. WorkCat sends the cat chosen in CatsManager on the selected
 * quest and adjusts the reward by the cat's stats. It then saves the cat and quests, hides the
 * quest and shifts the quests below it up to close the gap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class JobMenu : MonoBehaviour {
    // cat job buttons
    public WorkCatButtonsManager CatsManager;

    public GameObject quest;
    public GameObject Container;
    public GameObject ContainerPr;

    public GameObject JobsPage;

    /// <summary>
    /// _currentCat is overwritten from CatsManager.Cat on each WorkCat. _currentQuest starts at 0,
    /// so the first SelectQuest clears the highlight of quest 0.
    /// </summary>
    private int _currentCat = 0;
    private int _currentQuest = 0;

    public GameObject ButtonStart;
    /// <summary>
    /// Both description arrays are shuffled together in place, so index i must name the same job in
    /// each. They need equal length (15 here) and at least as many entries as there are quests.
    /// </summary>
    public string[] jobDescriptionsRu = new string[]{
    "Испортить тапки",
    "Стащить колбасу из лавки",
    "Доставить партию валерьянки",
    "Поиграть с соседским ребенком",
    "Выгуливать собаку",
    "Мяукать с верхушки дерева",
    "Разодрать мебель у Гертруды",
    "Испортить лужайку",
    "Избавить пекарню от мышей",
    "Прогнать птиц с крыши",
    "Попрошайничать у мясной лавки",
    "Разбудить с утра",
    "Мешать соседям спать",
    "Поймать всех солнечных зайцев ",
    "Перепрятать все игрушки"
    };
    public string[] jobDescriptionsEn = new string[]{
    "Urinate in boots",
    "Steal sausage from the shop",
    "Deliver consignment of valerian",
    "Play with a neighbor's child",
    "Walk the dog",
    "Meows from the top of tree",
    "Tear to pieces Gertrude's furniture",
    "Spoil the lawn",
    "Rid the bakery from mice",
    "Get rid of the birds from the roof",
    "Cadge near the butcher shop",
    "Wake the people in the morning",
    "Prevent neighbors from sleep",
    "Catch all the spot lights",
    "Hide all the toys"
    };

    /// <summary>
    /// Time and Rewards are read with one shared random index, so entry k of each forms a pair,
    /// e.g. 3600 seconds with 1100 money. Keep both lists the same length.
    /// </summary>
    public List<int> Time = new List<int>();
    public List<int> Rewards = new List<int>();
    /// <summary>
    /// Each entry holds smart, cute and playful in that order, matching the indices read in
    /// GenerateNewQuests.
    /// </summary>
    public List<int[]> Requirements = new List<int[]>();

    public Quest[] quests = new Quest[6];

    void Start() {
       
        // Durations are in seconds, from 5 minutes to 12 hours, as Quest.TimeStr formats them.
        Time.Add(300);
        Time.Add(900);
        Time.Add(1800);
        Time.Add(3600);
        Time.Add(5400);
        Time.Add(7200);
        Time.Add(21600);
        // 12 hours
        Time.Add(43200);

        Rewards.Add(100);
        Rewards.Add(500);
        Rewards.Add(800);
        Rewards.Add(1100);
        Rewards.Add(1500);
        Rewards.Add(3200);
        Rewards.Add(6500);
        Rewards.Add(13500);

        int[] first = {1, 2, 1};
        int[] second = {3, 1, 2};
        int[] third = {2, 2, 2};
        
        Requirements.Add(first);
        Requirements.Add(second);
        Requirements.Add(third);

        GenerateNewQuests();
    }

    private void reshuffle(string[] texts, string[] texts2)
    {
        // Knuth shuffle algorithm :: courtesy of Wikipedia :)
        for (int t = 0; t < texts.Length; t++)
        {
            // Unity's integer Random.Range excludes the upper bound, so r lies in [t, Length-1]
            // and an element may stay in place. Swapping the same positions in both arrays keeps
            // the Ru/En pairs aligned.
            int r = Random.Range(t, texts.Length);
            string tmp = texts[t];
            texts[t] = texts[r];
            texts[r] = tmp;
            tmp = texts2[t];
            texts2[t] = texts2[r];
            texts2[r] = tmp;
        }
    }

    private void GenerateNewQuests() {
        // Children are gathered into a list first and destroyed afterwards, so the container's
        // child collection isn't changed while it is being enumerated.
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in Container.transform)
            children.Add(child.gameObject);
        children.ForEach(child => Destroy(child));
        reshuffle(jobDescriptionsEn, jobDescriptionsRu);
        for (int i = 0; i < quests.Length; i++) {
            int r = Random.Range(0, Time.Count);
            int t = Time[r];
            int rw = Rewards[r];
            quests[i] = Instantiate(quest).GetComponent<Quest>();
            // height is the world y of the top screen edge. Each quest sits height/2.2 lower than
            // the one before, and RepositionObjects uses the same step.
            var height = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
            quests[i].transform.SetParent(Container.transform, false);
            quests[i].transform.position += new Vector3(0, -height/2.2f * i);
            quests[i].Ru_Description = jobDescriptionsRu[i];
            quests[i].En_Description = jobDescriptionsEn[i];
            quests[i].Time = t;
            quests[i].Reward = rw;
            r = Random.Range(0, Requirements.Count);
            quests[i].ReqSmart = Requirements[r][0];
            quests[i].ReqCute = Requirements[r][1];
            quests[i].ReqPlayful = Requirements[r][2];
            quests[i].Number = i;
            // lucky is 0–29, so only 2, 3 or 4 (3 in 30) make a bonus quest: the reward is
            // multiplied by lucky and each requirement rises by 15 times a random 1..lucky-1. For
            // example, lucky 3 turns reward 500 into 1500 and a requirement of 2 into 17 or 32.
            int lucky = Random.RandomRange(0, 30);
            if (lucky > 1 && lucky < 5) {
                quests[i].Reward *= lucky;
                quests[i].ReqSmart = Requirements[r][0] + 15 * Random.Range(1, lucky); ;
                quests[i].ReqCute = Requirements[r][1] + 15 * Random.Range(1, lucky);;
                quests[i].ReqPlayful = Requirements[r][2] + 15 * Random.Range(1, lucky);;
            }

            // Start is called here because Selection and Click are assigned inside it and are used
            // on the next lines, before Unity would run Start itself.
            quests[i].Start();
            quests[i].Selection.SetActive(false);
            // A per-iteration copy of i, so each listener captures its own index rather than the
            // shared loop variable, which ends at quests.Length.
            int number = i;
            quests[i].Click.onClick.AddListener(() => {
                        SelectQuest(number);
            });
        }
    }

    public void SelectQuest(int i) {
        quests[_currentQuest].Selection.SetActive(false);
        quests[i].Selection.SetActive(true);
        _currentQuest = i;
        if (CatsManager.FillCats()) {
            ButtonStart.SetActive(true);
        } else {
            ButtonStart.SetActive(false);
        }
    }

    /// <summary>
    /// Rewrites each quest's first LocalText from its stored description for the current
    /// TextController.Ru value; call this after the language flips.
    /// </summary>
    public void updateQuests() {
        for (int i = 0; i < quests.Length; i++) {
            if (TextController.Ru) {
                quests[i].children[0].text = quests[i].Ru_Description;
            }
            else {
                quests[i].children[0].text = quests[i].En_Description;
            }
        }
    }

    /// <summary>
    /// Moves every quest with index above ex up by one row step, closing the gap left by hidden
    /// quest ex. Quests hidden earlier are moved as well.
    /// </summary>
    public void RepositionObjects(int ex)
    {
        var height = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
        for (int i = 0; i < quests.Length; i++)
        {
            if (i > ex)
            {
                quests[i].transform.position += new Vector3(0, height / 2.2f);
            }
        }
    }

    public void WorkCat(){
        _currentCat = CatsManager.Cat;
        Cat cat = CatManager.Instance.cats[_currentCat];
        Quest quest = quests[_currentQuest];
        // A cat that is already working, or has Hunger at or below 0.1, can't take the job; the
        // click then does nothing.
        if (!cat.Working && cat.Hunger > 0.1f) {
        
            // Each stat adds (stat - requirement)/300 of the base reward. For example, reward 1100
            // and stats 10/10/10 against 1/2/1 give 26/300*1100 ≈ 95, so the reward becomes 1195.
            // A negative total instead cuts the reward to a third with integer division (1100 →
            // 366).
            double pr = (cat.Smartness - quest.ReqSmart) / 300.0 * quest.Reward;
            pr += (cat.Playfulness - quest.ReqPlayful) / 300.0 * quest.Reward;
            pr += (cat.Cuteness - quest.ReqCute) / 300.0 * quest.Reward;

            if (pr < 0)
                quest.Reward /= 3;
            else
                quest.Reward = (int) pr + quest.Reward;
            Debug.Log(pr);
            
            // The quest is stored on the cat and in CatManager.Quests before both saves, so the
            // persisted state includes this job.
            cat.Working = true;    

            // save the current quest to the cat itself
            cat.quest = quest;
            cat.setTimeStart(quest.Time);
            // Saving the quest as serialized
            CatManager.Instance.Quests[cat] = quest;

            CatManager.Instance.setNotification(cat, _currentCat);
            cat.Save();
            CatManager.Instance.SaveQuests();
            quest.Hide();
            RepositionObjects(_currentQuest);                
             GameObject.Find("Static").GetComponent<SoundPlayer>().PlaySingle(SoundPlayer.Work);            
            ButtonStart.SetActive(false);          

            CatsManager.FillCats();
        }
    }
}
