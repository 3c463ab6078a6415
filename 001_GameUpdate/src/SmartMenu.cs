/*
 * Builds a scrollable accordion menu from a hidden "SubView" template. Each menu clones the
 * template, and its MenuClass keeps a growing list of sub items cloned from that clone's "SubMenu"
 * child. Menus and sub items are hidden and reused rather than destroyed, so indexes stay stable
 * and the lists only grow. A click on a menu swaps focus images and toggles its sub items. It also
 * raises OnClickMenuCallback and, at the end of the frame, scrolls Content so the menu sits near
 * the top. Init must run before any other public call, because it creates the menus list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

[ExecuteInEditMode]
public class SmartMenu : MonoBehaviour {

    GameObject Content,SubViewPrefab;
    RectTransform ContentRect, ViewPortRect;
    ScrollRect Scroll;
    List<MenuClass> menus;
    /// <summary>
    /// Receives the menu index and the sub item index of a clicked sub item.
    /// </summary>
    public Action<int, int> OnValueChange;
    public Action<int> OnClickMenuCallback;

	void Update () {
	}

    /// <summary>
    /// Counts menus that are currently shown, not menus that exist. AddMenu raises it and the
    /// remove methods lower it.
    /// </summary>
    private int menusInView;
    private bool isInit;
    private LayoutElement menuElement;
    private LayoutElement subMenuElement;
    [Range(0, 300)]
    public float MenuHeight = 70;
    [Range(0, 300)]
    public float SubMenuHeight = 60;
    /// <summary>
    /// The heights go onto the template, so later clones inherit them. Changing MenuHeight or
    /// SubMenuHeight after Init does not affect clones already made.
    /// </summary>
    void FixHeight()
    {
        if (menuElement == null)
        {
            menuElement = transform.Find("Viewport/Content/SubView/Menu").GetComponent<LayoutElement>();
        }
        if (subMenuElement == null)
        {
            subMenuElement = transform.Find("Viewport/Content/SubView/SubMenu").GetComponent<LayoutElement>();
        }
        menuElement.minHeight = MenuHeight;
        subMenuElement.minHeight = SubMenuHeight;
    }
    void Start()
    {
        if (isInit == true)
            return;
        Init();
    }
    /// <summary>
    /// The isInit guard makes repeat calls no-ops. Calling Init before Start is therefore harmless.
    /// </summary>
    public void Init()
    {
        if (isInit == true)
            return;
        // ViewPortRect is this object's parent, not the "Viewport" child. DelaySet compares
        // Content's height against it.
        var viewport = transform.parent.gameObject;
        ViewPortRect = viewport.GetComponent(typeof(RectTransform)) as RectTransform;
        Content = transform.Find("Viewport/Content").gameObject;
        ContentRect = Content.GetComponent(typeof(RectTransform)) as RectTransform;
        ContentRect.localPosition = Vector3.zero;
        SubViewPrefab = Content.transform.Find("SubView").gameObject;
        SubViewPrefab.SetActive(false);
        menus = new List<MenuClass>();
        FixHeight();

        Scroll = transform.GetComponent<ScrollRect>();

        RectTransform rect = gameObject.GetComponent(typeof(RectTransform)) as RectTransform;
        // Zero offsets stretch this rect to exactly fill its anchors.
        rect.offsetMin = Vector2.zero;
        rect.offsetMax = Vector2.zero;

        Debug.Log("Init SmartMenu.....");
        isInit = true;
    }

    public void AddOnValueChange(Action<int, int> fun)
    {
        // Each call adds one more handler, and a null fun is simply skipped when raised.
        OnValueChange += delegate(int view, int item)
        {
            if (fun != null)
                fun(view, item);
        };
    }
    public void SetMenuTitle(int menu,string title)
    {
        // Only the upper bound is checked. A negative index reaches the list and throws.
        if (menu < menus.Count)
        {
            menus[menu].SetTitle(title);
        }
    }
    public void SetMenuIcon(int menu, string spName)
    {
        if (menu < menus.Count)
        {
            menus[menu].SetIcon(spName);
        }
    }
    public void SetMenuSign(int menu, string spName)
    {
        if (menu < menus.Count)
        {
            menus[menu].SetSign(spName);
        }
    }
    public void ShowMenuSign(int menu, bool isShow)
    {
        if (menu < menus.Count)
        {
            menus[menu].ShowSign(isShow);
        }
    }
    /// <summary>
    /// 如果是自定义主菜单底图请赋值给image_unfocus，焦点状态请赋值image_focus
    /// </summary>
    public Sprite image_unfocus, image_focus;
    public void SetMenuActive(int menu, bool active)
    {
        if (menu < menus.Count)
        {
            // Forces the open state, so the sub items and the sign's rotation follow active.
            menus[menu].ChangeStates(true,active);
            Sprite sp = active ? image_focus : image_unfocus;
            menus[menu].SetMenuImg(sp);
        }
    }
    public void SetSubMenuActive(int menu, int subMenu, bool active)
    {
        if (menu < menus.Count)
        {
            menus[menu].SetSubMenuVisible(subMenu, active);
        }
    }
    public void AddMenu(string title)
    {
        // A removed menu's slot is the one reused, wherever it stands.
        int free = menus.FindIndex(m => !m.Root.activeSelf);
        // With no hidden slot, a new clone takes index menus.Count. A reused slot keeps its old
        // index and its old sub items. Call RemoveSubMenus on it to clear them.
        if (free < 0)
        {
            MenuClass menuItem = CreatMenu(title, menus.Count);
            menus.Add(menuItem);
        }
        else
        {
            menus[free].SetVisible(true);
            menus[free].SetTitle(title);
        }
        menusInView++;
    }
    public void AddSubMenu(int menu, string title)
    {
        if (menu < menus.Count)
        {
            menus[menu].AddSubMenuItem(title);
        }
    }
    public void RemoveAllMenus()
    {
        // Menus are only hidden, so their indexes and sub items survive for reuse by AddMenu.
        for (int i = 0; i < menus.Count; i++)
        {
            menus[i].SetVisible(false);
        }
        menusInView = 0;
    }
    public void RemoveAllSubMenus()
    {
        for (int i = 0; i < menus.Count; i++)
        {
            MenuClass m = menus[i];
            // Removing from the end means RemoveSubMenuItem has no titles to shift. Indexes at or
            // above SubMenuCount are ignored by its guard.
            for (int j = m.SubMenu.Count - 1; j >= 0; j--)
            {
                m.RemoveSubMenuItem(j);
            }
        }
    }
    public void RemoveMenu(int menu)
    {
        // The activeSelf check keeps a repeated remove from lowering menusInView twice.
        if (menu < menus.Count && menus[menu].Root.activeSelf)
        {
            menus[menu].SetVisible(false);
            menusInView--;
        }
    }
    public void RemoveSubMenus(int menu)
    {
        if (menu < menus.Count)
        {
            for (int i = menus[menu].SubMenu.Count - 1; i >= 0; i--)
            {
                menus[menu].RemoveSubMenuItem(i);
            }
        }
    }
    public void RemoveSubMenu(int menu,int subMenu)
    {
        if (menu < menus.Count)
        {
            menus[menu].RemoveSubMenuItem(subMenu);
        }
    }
    public GameObject GetMenu(int menu)
    {
        if (menu < menus.Count)
        {
            return menus[menu].Menu;
        }
        Debug.LogError("GetMenu failed! Index start from 0.");
        return null;
    }
    public GameObject GetSubMenuPivot(int menu, int subMenu)
    {
        if (menu < menus.Count)
        {
            return menus[menu].GetSubMenuPivot(subMenu);
        }
        Debug.LogError("Get menu pivot failed! Index start from 0.");
        return null;
    }
    public int GetMenuInView()
    {
        return menusInView;
    }
    public int GetSubMenusCount(int menu)
    {
        if (menu < menus.Count)
        {
            // Returns the number of sub items in use. This can be less than the created list's
            // length.
            return menus[menu].SubMenuCount;
        }
        Debug.LogError("GetSubMenusCount() failed! Index start from 0.");
        return 0;
    }
    /// <summary>
    /// -1 means no menu has been focused yet.
    /// </summary>
    int lastMenu = -1;

    MenuClass CreatMenu(string title, int index)
    {
        GameObject obj = Instantiate(SubViewPrefab);
        obj.transform.parent = Content.transform;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        
        // The index is stored in MenuClass, and its button passes it back to OnClickMenu.
        MenuClass mclass = new MenuClass(obj,index);
        mclass.parent = this;
        mclass.subMenuHeight = SubMenuHeight;
        mclass.SetTitle(title);
        return mclass;
    }
    public void OnClickMenu(int menu)
    {
        Color32 focusColor = Color.white;
        Color32 unFocusColor = new Color(145f/255f, 73f/255f, 30f/255f, 1f);

        // Only a switch to another menu resets the previous one. Clicking the same menu again just
        // toggles its sub items.
        if (lastMenu != -1 && menu != lastMenu)
        {
            menus[lastMenu].SetMenuImg(image_unfocus);
            menus[lastMenu].ChangeStates(true, false);
            menus[lastMenu].SetTitleColor(unFocusColor);
        }
        menus[menu].SetMenuImg(image_focus);
        menus[menu].ChangeStates();
        menus[menu].SetTitleColor(focusColor);


        // 当点击菜单项的时候回调
        if (OnClickMenuCallback != null)
        {
            OnClickMenuCallback(menu);
        }

        // Waiting a frame lets layout resize Content after the sub items change.
        StartCoroutine(DelaySet(menu));

        lastMenu = menu;
    }

    IEnumerator DelaySet(int menu)
    {
        yield return new WaitForEndOfFrame();
        var contentHeight = ContentRect.rect.height;
        var height = ViewPortRect.rect.height;
        var contentPos = ContentRect.anchoredPosition;
        // Counts only menu rows of MenuHeight plus 2 spacing above the menu, and ignores open sub
        // items above it. With MenuHeight 70 and menu 3, dis is 216.
        float dis = menu * (MenuHeight + 2f);
        var left = contentHeight - dis;
        if (ContentRect.rect.height < height)
        {
            ContentRect.anchoredPosition = new Vector2(contentPos.x, 0);
        }
        else
        {
            // With Content 800 and viewport 400, dis 216 leaves 584, so Content moves to 216. Menu
            // 8 gives dis 576 and leaves 224, so Content clamps to 400, the bottom.
            if (left < height)
            {
                ContentRect.anchoredPosition = new Vector2(contentPos.x, ContentRect.rect.height - height);
            }
            else 
            {
                ContentRect.anchoredPosition = new Vector2(contentPos.x, dis);
            }
        }
    }
    public void ResetScrollToTop(float paddingTop)
    {
        // Sets localPosition directly, unlike DelaySet, which uses anchoredPosition.
        ContentRect.localPosition = new Vector3(0, paddingTop, 0);
    }

    #region Class MenuClass
    /// <summary>
    /// One menu row and its sub items. SubMenu only grows, and SubMenuCount is how many of its
    /// first entries are in use. Entries beyond SubMenuCount are hidden slots kept for reuse.
    /// </summary>
    class MenuClass
    {
        public int index;
        public int SubMenuCount;


        Queue scrollQue = new Queue();
        public SmartMenu parent;
        public GameObject Root, Menu, SubMenuPrefab;
        Text title;
        Image icon, sign, bg;
        public List<SubMenuItem> SubMenu;
        /// <summary>
        /// CreatMenu overwrites this with the owner's SubMenuHeight before any sub item is created.
        /// </summary>
        public float subMenuHeight = 10;
        public bool isSubMenuVisible = false;
        public MenuClass(GameObject root,int _index)
        {
            index = _index;
            Root = root;
            Menu = Root.transform.Find("Menu").gameObject;
            SubMenuPrefab = Root.transform.Find("SubMenu").gameObject;
            SubMenuPrefab.SetActive(false);
            SubMenu = new List<SubMenuItem>();

            title = Menu.transform.Find("Text").GetComponent(typeof(Text)) as Text;
            icon = Menu.transform.Find("Icon").GetComponent(typeof(Image)) as Image;
            sign = Menu.transform.Find("Sign").GetComponent(typeof(Image)) as Image;
            bg = Menu.transform.Find("BG").GetComponent(typeof(Image)) as Image;

            Button btn = Menu.GetComponent<Button>();
            btn.onClick.AddListener(() =>
            {
                // Reads the index field when clicked, so it always reports this menu's slot.
                parent.OnClickMenu(index);
            });
        }
        public void SetVisible(bool show)
        {
            Root.SetActive(show);
        }

        void OnClickItem(int itemIndex)
        {
            if (parent.OnValueChange != null)
            {
                parent.OnValueChange(index, itemIndex);
            }
        }
        public void SetTitle(string str) {

            title.text = str;
        
        }
        public void SetTitleColor(Color color) {

            title.color = color;

        }
        
        public void SetIcon(string str)
        {
            // SetSpriteAction is a static hook that must be assigned before this runs, since it is
            // invoked without a null check.
            SmartMenu.SetSpriteAction(icon, str, false);
        }
        public void SetSign(string str)
        {
            SmartMenu.SetSpriteAction(sign, str, false);
        }

        public void ShowSign(bool isShow)
        {
            sign.gameObject.SetActive(isShow);
        }

        void SetSignOpen(bool isOpen)
        {
            // A 180° turn on Z flips the sign image while the sub items are open.
            Vector3 euler = isOpen ? new Vector3(0, 0, 180) : Vector3.zero;
            sign.transform.localRotation = Quaternion.Euler(euler);
        }
        public void SetMenuImg(Sprite sp)
        {
            if (sp == null)
            {
                Debug.LogError("Set Menu Image Faild! Check 'SmartMenu.image_focus/image_unfocus'");
                return;
            }
            bg.sprite = sp;
        }
        /// <summary>
        /// With force false the open state toggles. With force true it is set to visible. Only the
        /// first SubMenuCount items are shown or hidden, so removed slots stay hidden.
        /// </summary>
        public void ChangeStates(bool force = false, bool visible = false)
        {
            if (force == false)
            {
                isSubMenuVisible = !isSubMenuVisible;
                SetSignOpen(isSubMenuVisible);
            }
            else
            {
                isSubMenuVisible = visible;
                SetSignOpen(visible);
            }
            for (int i = 0; i < SubMenuCount; i++)
            {
                SetSubMenuVisible(i, isSubMenuVisible);
            }
        }
        public void AddSubMenuItem(string title)
        {
            // Reuses a hidden slot when one exists. With 3 created and 1 removed, Count is 3 and
            // SubMenuCount is 2, so the next add reuses SubMenu[2].
            if (SubMenuCount >= SubMenu.Count)
            {
                SubMenuItem item = CreateSubMenuItem(title, SubMenuCount);
                item.onClickItem = OnClickItem;
                // New items start in the menu's current open state.
                item.SetVisible(isSubMenuVisible);
            }
            else
            {
                SubMenu[SubMenuCount].SetTitle(title);
                SubMenu[SubMenuCount].SetVisible(isSubMenuVisible);
            }
            SubMenuCount++;
        }
        public void RemoveSubMenuItem(int subMenu)
        {
            // The sub menus after it move up one place, so the first SubMenuCount items stay the shown ones.
            if (subMenu < SubMenuCount)
            {
                // For titles A, B, C with index 0 removed, titles become B, C, C. The count drops
                // to 2 and the third item is hidden, leaving B and C shown.
                for (int i = subMenu; i < SubMenuCount - 1; i++)
                {
                    SubMenu[i].SetTitle(SubMenu[i + 1].title.text);
                }
                SubMenuCount--;
                SubMenu[SubMenuCount].SetVisible(false);
            }
        }
        public void SetSubMenuItem(string title, int subMenu)
        {
            // Bounds-checks against the whole list, so it can also write to a hidden slot.
            if (subMenu < SubMenu.Count)
            {
                SubMenu[subMenu].SetTitle(title);
            }
        }
        public void SetSubMenuVisible(int subMenu, bool show)
        {
            // Checks the whole list, not SubMenuCount, so a slot beyond the used count can be
            // shown this way.
            if (subMenu < SubMenu.Count)
            {
                SubMenu[subMenu].SetVisible(show);
            }
        }
            
        public GameObject GetSubMenuPivot(int subMenu)
        {
            if (subMenu < SubMenu.Count)
            {
                return SubMenu[subMenu].pivot;
            }
            return null;
        }

        SubMenuItem CreateSubMenuItem(string title,int subMenu)
        {
            // The clone copies the inactive SubMenuPrefab. It becomes active only through
            // SetVisible.
            GameObject obj = Instantiate(SubMenuPrefab);
            obj.transform.parent = Root.transform;
            obj.transform.localScale = Vector3.one;
            SubMenuItem item = new SubMenuItem(obj, subMenu);
            // Sets the clone's own LayoutElement height, which sizes its row in the layout.
            item.element.minHeight = subMenuHeight;

            SubMenu.Add(item);
            
            item.SetTitle(title);
            return item;
        }

    }
    #endregion




    #region Class SubMenu_item
    /// <summary>
    /// One clickable sub item row with a "Pivot" child holding its title. It reports its fixed
    /// Index when clicked.
    /// </summary>
    class SubMenuItem
    {
        public int Index;
        public GameObject Root;
        public Text title;
        public LayoutElement element;
        public GameObject pivot;
        public OnClickItem onClickItem;
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool isVisible = true;
        public delegate void OnClickItem(int index);
        public SubMenuItem(GameObject root,int _index)
        {
            Index = _index;
            element = root.GetComponent<LayoutElement>();
            Root = root;
            title = root.transform.Find("Pivot/Text").GetComponent(typeof(Text)) as Text;
            pivot = root.transform.Find("Pivot").gameObject;

            Button btn = Root.GetComponent(typeof(Button)) as Button;
            btn.onClick.AddListener(() =>
            {
                if(onClickItem != null)
                {
                    // Index is fixed at creation. Removal shifts titles rather than items, so
                    // Index always equals the row's position.
                    onClickItem(Index);
                }
            });
        }

        public void SetVisible(bool show)
        {
            isVisible = show;
            Root.SetActive(show);
        }

        public void Destroy()
        {
            GameObject.Destroy(Root);
        }

        public void SetTitle(string str)
        {
            title.text = str;
        }

    }
    #endregion


    #region UGUI Custromize

    /// <summary>
    /// A static hook that SetIcon and SetSign call with an Image, a sprite name and a bool.
    /// </summary>
    public static UnityEngine.Events.UnityAction<Image,string,bool> SetSpriteAction;
    #endregion
}
