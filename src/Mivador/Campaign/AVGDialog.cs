/*
 * A ScriptableObject asset that stores one dialog: a list of speaking characters and a list of
 * content lines. Init and SerializeInit walk the character list, skipping a null list or null
 * entries. Init builds each character's portrait and SerializeInit initialises each override
 * texture. Each character works out which side it stands on and what name it shows from its own
 * fields and its portrait.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.UI;
using String = System.String;

namespace Mivador.Campaign
{
    [CreateAssetMenu(menuName = "Node Map/AVG Dialog")]
    public class AVGDialog : ScriptableObject
    {
        /// <summary>
        /// The one dialog payload that the asset carries.
        /// </summary>
        public AVGDialogItem Item;
    }

    [System.Serializable]
    public class AVGDialogItem
    {
        public List<AVGDialogCharacter> ListCharacter;
        public List<AVGDialogContent> ListContents;

        /// <summary>
        /// The null checks cover only the list and its entries. AVGDialogCharacter.Init calls
        /// GeneratePortrait without checking it, so each character needs a CharacterPortrait set
        /// before this runs.
        /// </summary>
        public void Init()
        {
            if (ListCharacter != null)
            {
                foreach (var character in ListCharacter)
                {
                    if (character != null)
                    {
                        character.Init();
                    }
                }
            }
        }

        /// <summary>
        /// Calls OverridePortrait.Init on every non-null character without checking it, so each
        /// character needs an OverridePortrait.
        /// </summary>
        public void SerializeInit()
        {
            if (ListCharacter != null)
            {
                foreach (var character in ListCharacter)
                {
                    if (character != null)
                    {
                        character.SerializeInit();
                    }
                }
            }
        }
    }

    [System.Serializable]
    public class AVGDialogCharacter
    {
        public enum EnumCharacterType
        {
            FriendTroop,
            EnemyTroop,
            Custom
        }

        public String CharacterID;
        public bool OppositeSide = false;
        public EnumCharacterType CharacterType;

        //动态获取
        public PortraitData CharacterPortrait;
        public bool UseCustomPortrait;
        public SerializableTexture OverridePortrait;

        /// <summary>
        /// Enemy troops stand on the right unless flipped, and every other type stands on the left
        /// unless flipped. EnemyTroop with OppositeSide false gives false (right), and FriendTroop
        /// with OppositeSide false gives true (left).
        /// </summary>
        public bool IsLeftSide
        {
            get
            {
                return CharacterType == EnumCharacterType.EnemyTroop ? OppositeSide : !OppositeSide;
            }
        }

        /// <summary>
        /// Falls back to CharacterID when there is no portrait, while GetCharacterName returns an
        /// empty string in that case.
        /// </summary>
        public String CharacterName
        {
            get
            {
                if (CharacterPortrait != null)
                {
                    return CharacterPortrait.CharacterName;
                }
                
                return CharacterID;
            }
        }

        //新版生成方式，直接把立绘塞进来
        public void Init()
        {
            CharacterPortrait.GeneratePortrait();
        }

        public void SerializeInit()
        {
            OverridePortrait.Init();
        }

        /// <summary>
        /// Takes the hero's portrait object itself and regenerates it at once. LoadFromPortrait
        /// only assigns and leaves generation to a later Init.
        /// </summary>
        public void LoadFromHero(HeroSaveData heroData)
        {
            UseCustomPortrait = false;
            CharacterPortrait = heroData.CustomizedPortrait;
            CharacterPortrait.GeneratePortrait();
        }

        public void LoadFromPortrait(PortraitData portrait)
        {
            UseCustomPortrait = false;
            CharacterPortrait = portrait;
        }

        public string GetCharacterName()
        {
            if (CharacterPortrait == null)
            {
                return "";
            }

            return CharacterPortrait.CharacterName;
        }
        public Texture2D GetCharacterProtrait()
        {
            if (CharacterPortrait != null)
            {
                return CharacterPortrait.TPortrait;
            }
            return null;
        }

    }

    [System.Serializable]
    public class AVGDialogContent
    {
        public enum EnumCharacterMovement
        {
            None,
            Show,
            Hide
        }

        public string Character;
        public bool AutoNext;
        public EnumCharacterMovement Movement;
        public EnumTextBorder Border;
        [TextArea]
        public string Content;


    }
}
