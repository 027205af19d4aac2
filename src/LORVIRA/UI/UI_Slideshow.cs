/*
 * Plays an endless, shuffled, cross-fading slideshow over a small set of RawImage layers while
 * slowly zooming them. Start shuffles images into list. The coroutine started on enable waits
 * until that list is filled, then hands ChangeSlide one image per period of duration plus delay.
 * ChangeSlide cycles to the next RawImage, moves it to the back and fades the previous slide out
 * with LeanTween. Update grows every slide's scale continuously, and a slide's scale returns to 1
 * when it is reused.
 */
using System;
using Mivador;
using UnityEngine.UI;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    public class UI_SlideShow : MonoBehaviour
    {
        [SerializeField]
        private float delay = 5.0f;

        [SerializeField]
        private float duration = 3.0f;

        [SerializeField]
        private float scale = 10.0f;

        [SerializeField]
        private LeanTweenType easeType = LeanTweenType.linear;

        [SerializeField]
        private RawImage[] slides;

        [SerializeField]
        private Texture2D[] images;

        private int tweenId;
        private int slideIdx = 0;

        private readonly List<Texture2D> list = new List<Texture2D>();

        void Start()
        {
            // Picks and removes random indices until none remain, so each image is added exactly
            // once in shuffled order.
            var idxList = Enumerable.Range(0, images.Length).ToList();
            while (idxList.Count > 0) {
                var o = UnityEngine.Random.Range(0, idxList.Count);
                var i = idxList[o];
                idxList.RemoveAt(o);
                list.Add(images[i]);
            }
        }

        void OnEnable()
        {
            // On first activation OnEnable runs before Start, which is why the coroutine waits for
            // the shuffled list.
            StartCoroutine(CoSlideShow());
        }

        void OnDisable()
        {
            LeanTween.cancel(tweenId);
        }

        void Update()
        {
            // Scale grows by scale/(duration+delay) per second: with the defaults, 10/8 = 1.25, so
            // a slide shown for a full cycle grows from 1 to about 11.
            var delta = (scale / (duration + delay) * Time.deltaTime);
            ScaleSlides(delta);
        }

        IEnumerator CoSlideShow()
        {
            while (list.Count == 0)
                yield return null;

            // Starts at a random index into the already shuffled list, then walks forward and
            // wraps.
            var idx = UnityEngine.Random.Range(0, list.Count);
            while (true) {
                ChangeSlide(list[idx]);
                yield return new WaitForSeconds(duration + delay);
                idx = (idx + 1) % list.Count;
            }
        }

        void ScaleSlides(float delta)
        {
            foreach (var raw in slides) {
                var val = raw.rectTransform.localScale;
                val.x += delta;
                val.y += delta;
                raw.rectTransform.localScale = val;
            }
        }

        void ChangeSlide(Texture2D image)
        {
            var cur = slides[slideIdx];
            // The old slide is faded out only if it is fully opaque.
            var fade = Mathf.Approximately(cur.color.a, 1.0f);

            slideIdx = (slideIdx + 1) % slides.Length;
            var raw = slides[slideIdx];
            raw.rectTransform.localScale = Vector3.one;
            // Making the new slide the first sibling draws it behind the current one, so the
            // current slide fades away to reveal it.
            raw.rectTransform.SetAsFirstSibling();
            // Texture and full color are applied when the tween starts; tweenId is kept so
            // OnDisable can cancel the fade.
            tweenId = LeanTween.value(0.0f, 1.0f, duration).setOnStart(() => {
                raw.texture = image;
                raw.color = Color.white;
            }).setOnUpdate((float val) => {
                if (fade)
                    cur.color = new Color(1.0f, 1.0f, 1.0f, 1.0f - val);
            }).setEase(easeType).id;
        }
    }
}
