/*
 * Builds a portrait from a body prefab and an ordered list of part categories, then renders it
 * into textures. The static GeneratePortrait loads a canvas prefab, using a siege variant when the
 * Body part starts with "Body_Siege_", and instantiates it. That instance's manager rebuilds the
 * named parts and renders the portrait, avatar, clear, hover and highlight textures into the data,
 * and the instance is then destroyed. The overload taking recorded indices generates parts
 * randomly or by index, lets each chosen part's rules rewrite the candidates of later categories,
 * and logs the chosen names in LastGeneratedData. Only the latest body instance is kept, in
 * _lastCreated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class PortraitRandomMgr : MonoBehaviour
    {
        public bool DebugPurpose;

        public List<GameObject> ListBody = new List<GameObject>();
        public List<PortraitRandom> ListGenerateOrder = new List<PortraitRandom>();

        [Header("This gameobject is used to help you generate avatar(small protrait)")]
        public GameObject Avatar_Head;

        [Header("This gameobject is used to help you generate arms icon")]
        public GameObject ArmsIcons;
        public GameObject HPBar;

        [Range(0.1f, 10f)]
        public float RandomizedInterval = 0.1f;
        public Color ColorBody = Color.white;
        public Color ColorHorse = Color.white;

        [HideInInspector]
        public bool Randomized;
        [HideInInspector]
        public List<PortraitData.PortraitDataPartItem> LastGeneratedData = new List<PortraitData.PortraitDataPartItem>();

        [HideInInspector]
        public Dictionary<string, int> DictIndexGenerated = new Dictionary<string, int>();

        System.Collections.IEnumerator Start()
        {
            // Only in debug mode: while Randomized is set, the portrait is regenerated every
            // RandomizedInterval seconds and the update is announced; otherwise the loop polls
            // each frame.
            if (!DebugPurpose)
                yield break;
            this.GetComponentsInChildren<PortraitRandom>();
            while (true)
            {
                if (!Randomized)
                {
                    yield return null;
                    continue;
                }

                GeneratePortrait();
                Share<MessageCenter>.shared.SendMessage("WM.PORTRAIT.UPDATE");
                yield return new WaitForSeconds(RandomizedInterval);
            }
        }

        /// <summary>
        /// Body instance from the last GenerateBody, destroyed when the next body is made.
        /// </summary>
        GameObject _lastCreated;

        #region API
        public static void FreePortrait(PortraitData data){
            if(data == null)
                return;
            data.FreePortrait();
        }
        
        public static void GeneratePortrait(PortraitData data)
        {
            // No parts means nothing to build; the texture fields keep their current values.
            if (data.ListParts.Count == 0)
                return;

            var isSiegeMachine = false;
            var bodyIndex = data.ListParts.FindIndex(e=>e.Key == "Body");
            if(bodyIndex >= 0){
                // The body value decides which canvas prefab renders the portrait; siege bodies
                // use a separate one.
                isSiegeMachine = data.ListParts[bodyIndex].Value.StartsWith("Body_Siege_");
            }

            GameObject prefab = null;
            if(!isSiegeMachine){
                prefab = Resources.Load("UI/Portrait/Prefab_Canvas_GenerateTexture") as GameObject;
            }else{
                prefab = Resources.Load("UI/Portrait/Prefab_Canvas_GenerateSiegeMachineTexture") as GameObject;
            }

            if (prefab == null)
            {
                return;
            }

            var instantiatedPrefab = GameObject.Instantiate(prefab);
            // The out arguments alias data's texture fields, so the instance call writes into them
            // directly. Any exception is swallowed, and the temporary canvas is destroyed either
            // way.
            try
            {
                instantiatedPrefab.GetComponentInChildren<PortraitRandomMgr>().GeneratePortrait(data, true, out data.TPortrait, out data.TAvatar, out data.TAvatar_Clear, out data.TAvatarHover, out data.TAvatarHighlight);
            }
            catch { }
            GameObject.Destroy(instantiatedPrefab);
            return;
        }

        public void GeneratePortrait(PortraitData data, bool generateTexture, out Texture2D tPortrait, out Texture2D tAvatar, out Texture2D tAvatarClear, out Texture2D tAvatarHover, out Texture2D tAvatarHighlight)
        {
            RenderTexture rtPortrait = null, rtAvatar = null, rtAvatarClear = null, rtHighlight = null, rtHover = null;

            // Cleared first: in the static call these out parameters are data's own fields, so a
            // failed build leaves them null rather than holding the old textures.
            tPortrait = null;
            tAvatar = null;
            tAvatarClear = null;
            tAvatarHover = null;
            tAvatarHighlight = null;
            // Any exception below is swallowed, so outputs assigned before a failure keep their
            // values and the rest stay null.
            try
            {
                if (data.ListParts != null)
                {
                    //拷贝值
                    if(data.DictParts != null)
                        data.DictParts.Dict.Clear();
                    // Empty keys are skipped and later duplicates overwrite earlier ones:
                    // Hat=Hat_2 followed by Hat=Hat_5 leaves Hat_5.
                    foreach (var p in data.ListParts)
                    {
                        if (!string.IsNullOrEmpty(p.Key))
                        {
                            data.DictParts.Dict[p.Key] = p.Value;
                        }
                    }
                }

                // A missing Body key throws KeyNotFoundException, which the catch turns into null
                // outputs.
                string bodyName = data.DictParts.Dict["Body"];
                // An unknown body name gives -1, which GenerateBody clamps to the first body.
                RectTransform body = GenerateBody(ListBody.FindIndex(e=>e.name == bodyName));

                // Categories are built in ListGenerateOrder order from their own ListItems, and
                // the part rules are not applied on this path. Missing, empty or "Blank" entries
                // are skipped, and a name not in the list falls through to a random pick.
                foreach (var item in ListGenerateOrder)
                {
                    var part = string.Empty;
                    data.DictParts.Dict.TryGetValue(item.ConfigName, out part);
                    if(!string.IsNullOrEmpty(part) && part != "Blank")
                        item.GenerateItem(body, item.ListItems, this, part);
                }

                // Inactive PortraitColor components are included, so hidden images are tinted as
                // well.
                var _colors = this.GetComponentsInChildren<PortraitColor>(true);
                Color _color = data.ColorBody;

                // The group id is recorded even without group coloring, so PortraitData can detect
                // a later change; only the body color is group-tinted.
                data.GeneratedGroupID = data.GetGroupID?.Invoke() ?? -1;
                if(data.UseGroupColor){
                    _color = Mivador.Unit.TroopColorMgr.current.TroopColorUI(data.GeneratedGroupID, _color);
                }

                if(_colors != null){
                    foreach(var color in _colors){
                        color.SetColor(_color, data.ColorHorse);
                    }
                }

                // Each render texture is read back into a Texture2D and then destroyed.
                if(generateTexture){
                    //Generate Avatar


                    this.GeneratePortraitTexture(data, body,
                    out rtPortrait,
                    out rtAvatar, out rtAvatarClear, out rtHover, out rtHighlight
                    );

                    tPortrait = MivadorTextureUtility.RenderTexture2Texture2D(rtPortrait);
                    tAvatar = MivadorTextureUtility.RenderTexture2Texture2D(rtAvatar);
                    tAvatarClear = MivadorTextureUtility.RenderTexture2Texture2D(rtAvatarClear);
                    tAvatarHover = MivadorTextureUtility.RenderTexture2Texture2D(rtHover);
                    tAvatarHighlight = MivadorTextureUtility.RenderTexture2Texture2D(rtHighlight);

                    // tAvatarClear reaches the caller only through its out parameter.
                    data.TPortrait = tPortrait;
                    data.TAvatar = tAvatar;
                    data.TAvatarHover = tAvatarHover;
                    data.TAvatarHighlight = tAvatarHighlight;

                    // Render textures are released after copying.
                    GameObject.Destroy(rtPortrait);
                    GameObject.Destroy(rtAvatar);
                    GameObject.Destroy(rtAvatarClear);
                    GameObject.Destroy(rtHover);
                    GameObject.Destroy(rtHighlight);
                }
            }
            catch { }
        }

        protected void GeneratePortraitTexture(PortraitData data, RectTransform body, out RenderTexture rtPortrait, out RenderTexture rtAvatar, out RenderTexture rtAvatar_Clear, out RenderTexture rtAvatarHover, out RenderTexture rtAvatarHighlight)
        {
            // The portrait is 700x700 and the avatar variants are 256x256; the bloom target only
            // feeds the highlight composite and is destroyed near the end.
            rtPortrait = new RenderTexture(700, 700, 24, RenderTextureFormat.ARGB32);
            rtAvatar = new RenderTexture(256, 256, 24, RenderTextureFormat.ARGB32);
            rtAvatar_Clear = new RenderTexture(256, 256, 24, RenderTextureFormat.ARGB32);
            rtAvatarHighlight = new RenderTexture(256, 256, 24, RenderTextureFormat.ARGB32);
            rtAvatarHover = new RenderTexture(256, 256, 24, RenderTextureFormat.ARGB32);
            RenderTexture rtAvatar_Bloom = new RenderTexture(256, 256, 24, RenderTextureFormat.ARGB32);

            Camera camera = this.GetComponentInChildren<Camera>(true);

            // Without a camera, the render textures are returned allocated but never rendered.
            if (camera == null)
            {
                return;
            }
            // First pass: the full portrait, rendered with the avatar head hidden.
            camera.targetTexture = rtPortrait;
            camera.depth = 100;
            this.Avatar_Head.gameObject.SetActive(false);
            camera.gameObject.SetActive(true);
            camera.Render();
            camera.targetTexture = null;
            this.Avatar_Head.gameObject.SetActive(true);

            var slot = this.Avatar_Head.transform.Find("Image_Head_Mask");
            //挪移围巾
            var scarf = MivadorTransformUtility.RecursiveFind(body.transform, "Slot-Scarf");
            // The scarf slot moves under the head mask so it appears in the avatar passes.
            if (slot != null && scarf != null)
            {
                scarf.SetParent(slot);
            }

            string actionName = "";
            data.DictParts.Dict.TryGetValue("Body", out actionName);
            // Only the arms icon named after the Body value stays active.
            foreach (var child in ArmsIcons.transform)
            {
                ((Transform)child).gameObject.SetActive(((Transform)child).name == actionName);
            }

            // Scale, camera height and orthographic size are switched for the 256x256 avatar
            // framing; the saved values are restored at the end.
            var s = this.transform.localScale;
            this.transform.localScale = Vector3.one * 0.75f;
            camera.targetTexture = rtAvatar;

            var p = camera.transform.localPosition;
            camera.transform.localPosition = new Vector3(p.x, 250f, p.z);
            var size = camera.orthographicSize;
            camera.orthographicSize = 2.56f;

            // Siege bodies are shrunk to a third inside the head mask. Other bodies keep only
            // their Slot children, hide every child of the commander base node, and host the head
            // there.
            if(body.name.StartsWith("Body_Siege_")){
                this.Avatar_Head.transform.localPosition = Vector3.zero;
                this.Avatar_Head.transform.localScale = Vector3.one;
                Avatar_Head.SetActive(true);

                body.transform.SetParent(slot.transform);
                body.transform.localScale = Vector3.one * 1f/3f;
                body.transform.localPosition = Vector3.zero;
            }else{
                //关闭身体显示
                //获取颜色
                var _color = body.GetComponentInChildren<PortraitColor>();
                //获取身体的节点
                var _CommanderBase = _color.transform.parent;
                // The base node is the parent of the first body image, or the PortraitColor's own
                // parent when it lists no body images.
                if(_color.ListBodyImage != null && _color.ListBodyImage.Count > 0){
                    _CommanderBase = _color.ListBodyImage[0].transform.parent;
                }
                foreach(var child in _CommanderBase){
                    ((Transform)child).gameObject.SetActive(false);
                }
                foreach(Transform t in body.transform){
                    var name = t.name;
                    if(!name.StartsWith("Slot")){
                        t.gameObject.SetActive(false);
                    }
                }
                
                //挪移头
                this.Avatar_Head.transform.SetParent(_CommanderBase.transform);
                this.Avatar_Head.transform.localPosition = Vector3.zero;
                this.Avatar_Head.transform.localScale = Vector3.one;
                Avatar_Head.SetActive(true);
            }
            // Avatar pass, with the arms icon and HP bar still visible.
            camera.Render();
            camera.targetTexture = null;
            // Clear pass: the same framing without the arms icon and HP bar, whose previous active
            // states are restored afterwards.
            camera.targetTexture = rtAvatar_Clear;

            //关闭ArmsIcon和Hp节点
            bool activeArmsIcon = ArmsIcons.activeSelf;
            bool activeHP = HPBar.activeSelf;
            ArmsIcons.SetActive(false);
            HPBar.SetActive(false);
            camera.Render();
            //重新恢复
            ArmsIcons.SetActive(activeArmsIcon);
            HPBar.SetActive(activeHP);

            // The bloom and color-grading passes each enable their post-processing node for a
            // single render; the color-graded result becomes the hover texture.
            camera.targetTexture = rtAvatar_Bloom;
            Component postProcessing = this.transform.Find("PostProcessing_Bloom");
            postProcessing.gameObject.SetActive(true);
            camera.Render();
            postProcessing.gameObject.SetActive(false);
            camera.targetTexture = null;

            camera.targetTexture = rtAvatarHover;
            Component postProcessing_ColorGrading = this.transform.Find("PostProcessing_ColorGrading");
            postProcessing_ColorGrading.gameObject.SetActive(true);
            camera.Render();
            camera.targetTexture = null;
            postProcessing_ColorGrading.gameObject.SetActive(false);
            //复原数据

            this.transform.localScale = Vector3.one;
            body.gameObject.SetActive(false);
            this.Avatar_Head.gameObject.SetActive(false);
            camera.gameObject.SetActive(false);

            // The highlight node composites the bloom and hover renders through its RawImages, and
            // its own camera renders that composite into the highlight texture.
            Transform highlight = this.transform.Find("Highlight_FinalResult");
            highlight.localScale = Vector3.one;
            highlight.Find("Bloom").GetComponent<RawImage>().texture = rtAvatar_Bloom;
            highlight.Find("ColorGrading").GetComponent<RawImage>().texture = rtAvatarHover;
            highlight.gameObject.SetActive(true);
            var cameraHighlight = highlight.Find("Camera").GetComponent<Camera>();
            cameraHighlight.gameObject.SetActive(true);
            cameraHighlight.targetTexture = rtAvatarHighlight;
            cameraHighlight.Render();
            cameraHighlight.targetTexture = null;
            highlight.gameObject.SetActive(false);

            // Freed only after the highlight render that samples it.
            GameObject.Destroy(rtAvatar_Bloom);

            // The head goes back under the manager and is hidden; the body stays hidden, and the
            // camera framing and manager scale are restored.
            Avatar_Head.transform.SetParent(this.transform);
            Avatar_Head.SetActive(false);
            this.transform.localScale = s;
            camera.transform.localPosition = p;
            camera.orthographicSize = size;
            camera.gameObject.SetActive(false);
        }
        #endregion
        
        protected RectTransform GenerateBody(int bodyIndex)
        {
            //Generate Body
            bodyIndex = Mathf.Clamp(bodyIndex, 0, ListBody.Count);
            // Destroying the previous body keeps a single body under the manager; Unity removes it
            // after the current frame's update.
            if (_lastCreated != null)
            {
                GameObject.Destroy(_lastCreated);
            }

            int _usebodyIndex = bodyIndex;
            // Recorded like the part indices, so DictIndexGenerated covers the body too.
            DictIndexGenerated["Body"] = _usebodyIndex;
            _lastCreated = UnityEngine.Object.Instantiate(ListBody[_usebodyIndex]);
            RectTransform body = _lastCreated.GetComponent<RectTransform>();
            body.SetParent(this.transform);
            body.localPosition = Vector3.zero;
            body.localScale = Vector3.one;
            return body;
        }
        /// <summary>
        /// Per-run candidate lists keyed by ConfigName, seeded from each category's ListItems and
        /// rewritten by the rules of chosen parts. Replace stores the rule's own list, while
        /// Exclude and Include store new lists, so the originals are never changed.
        /// </summary>
        public Dictionary<string, List<RectTransform>> _CacheDictGenerateOrder = new Dictionary<string, List<RectTransform>>();
        protected List<PortraitRandom> _CacheListGenerateOrder = new List<PortraitRandom>();

        public void GeneratePortrait(Dictionary<string, int> dictIndexGenerated = null)
        {
            LastGeneratedData.Clear();
            RectTransform body = null;

            //Generate Body
            int bodyIndex = -1;
            if(dictIndexGenerated != null && dictIndexGenerated.ContainsKey("Body")){
                bodyIndex = dictIndexGenerated["Body"];
            }
            // A recorded body index is reused; otherwise one is picked at random.
            bodyIndex = bodyIndex == -1 ? UnityEngine.Random.Range(0, ListBody.Count) : bodyIndex;
            body = GenerateBody(bodyIndex);
            LastGeneratedData.Add(new PortraitData.PortraitDataPartItem("Body", ListBody[bodyIndex].name));
            //Generate Order
            
            _CacheDictGenerateOrder.Clear();
            _CacheListGenerateOrder.Clear();

            _CacheListGenerateOrder.AddRange(ListGenerateOrder);

            _CacheListGenerateOrder.ForEach(e=>{
                _CacheDictGenerateOrder[e.ConfigName] = e.ListItems;
            });

            // Order matters: a part's rules only affect categories generated after it. Example: a
            // helmet whose rule excludes Hair_Long from Hair removes that item before Hair is
            // picked.
            int orderCount = ListGenerateOrder.Count;
            for (int i = 0; i < orderCount; i++)
            {
                //先生成Order集合
                if (_CacheDictGenerateOrder.ContainsKey(ListGenerateOrder[i].ConfigName))
                {
                    int generateIndex = -1;
                    // A recorded index reproduces that choice; -1 makes GenerateItem pick
                    // randomly.
                    if(dictIndexGenerated != null && dictIndexGenerated.ContainsKey(ListGenerateOrder[i].ConfigName)){
                        generateIndex = dictIndexGenerated[ListGenerateOrder[i].ConfigName];
                    }
                    PortraitRandomItemConfiguration _configuration = ListGenerateOrder[i].GenerateItem(body, _CacheDictGenerateOrder[ListGenerateOrder[i].ConfigName], this, generateIndex);
                    // Only placed parts are logged; skipped categories get no entry.
                    if(!string.IsNullOrEmpty(ListGenerateOrder[i].LastPartName)){
                        LastGeneratedData.Add(new PortraitData.PortraitDataPartItem(ListGenerateOrder[i].ConfigName, ListGenerateOrder[i].LastPartName));
                    }
                    if (_configuration == null)
                        continue;

                    foreach (var configItem in _configuration.ListConfiguration)
                    {
                        if(string.IsNullOrEmpty(configItem.ConfigName))
                            continue;
                        // Replace creates the entry even for a category not in the order, while
                        // Exclude and Include only change existing entries.
                        if(configItem.Option == PortraitRandomItem.PortraitRandomItemOptionEnum.Replace){
                            _CacheDictGenerateOrder[configItem.ConfigName] = configItem.ListItems;
                        }
                        else if (_CacheDictGenerateOrder.ContainsKey(configItem.ConfigName))
                        {
                            var originList = _CacheDictGenerateOrder[configItem.ConfigName];
                            if (configItem.Option == PortraitRandomItem.PortraitRandomItemOptionEnum.Exclude)
                            {
                                // Except and Union use set semantics and drop duplicates: [A,B,C]
                                // Exclude [B] gives [A,C]; Include [D,A] on [A,B,C] gives
                                // [A,B,C,D].
                                _CacheDictGenerateOrder[configItem.ConfigName] = originList.Except<RectTransform>(configItem.ListItems).ToList<RectTransform>();
                            } else if(configItem.Option == PortraitRandomItem.PortraitRandomItemOptionEnum.Include)
                            {
                                _CacheDictGenerateOrder[configItem.ConfigName] =
                                    originList.Union<RectTransform>(configItem.ListItems).ToList<RectTransform>();
                            }
                        }
                    }
                }
            }

            //Apply Color
            var _colors = this._lastCreated.GetComponentsInChildren<PortraitColor>();
            if(_colors != null){
                foreach(var color in _colors){
                    color.SetColor(ColorBody, ColorHorse);
                }
            }
        }
    }
}
