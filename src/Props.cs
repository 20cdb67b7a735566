/*
 * Picks and lays out props along the level's z axis for a platform generator. A weighted draw
 * picks a prop type, or none. Per-type builders then reserve instances, place them at x = 0, and
 * often add gold groups above, beside or between them. Each builder records in the PropGroup how
 * much length it used, usually ending with one jump length of free space. Layout choices come from
 * a coin-flip helper that feeds on one cached random number. Size limits come from the leftLength
 * argument and from PlatformCreator.creator's jump length and jump height.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public partial class Props : Atoms {

    /// <summary>
    /// Sum of all prop odds plus 8; the extra 8 is the weight for drawing no prop.
    /// </summary>
    private int allOdds;

    /// <summary>
    /// Cached random digits consumed one per coin flip by trueOrFalse; it starts at 0, so the first
    /// flip refills it.
    /// </summary>
    private int rand ;

    /// <summary>
    /// Height above a placed object at which gold or upper props are put on top of platforms.
    /// </summary>
    private float platformUP = 9;

    /// <summary>
    /// Names getUpProp can choose from; a name counts only if that prop has nonzero odds.
    /// </summary>
    private string[] up =  { "Block", "Mysterybox", "Spike", "Wood", "Wood2" };

    private string[] middle = { "Wood2" };

    /// <summary>
    /// Wraps each prefab in a Prop keyed by prefab name. Only props with nonzero odds go into atoms
    /// and can be drawn at random. Zero-odds props are kept apart and can only be fetched by name.
    /// </summary>
    public Props(GameObject[] prefabs) : base(prefabs) {
        for (int i = 0; i < prefabs.Length; i++) {
            GameObject prefab = prefabs[i];
            Prop item = new Prop(prefab);
            if (item.odds != 0) {
                atoms.Add(prefab.name, item);
            } else {
                atomsWithNoRandom.Add(prefab.name, item);
            }
            this.allOdds += item.odds;
        }
        this.allOdds += 8;
    }

    public override void delete(GameObject go) {
        // Drops the last seven characters of the object's name, such as the "(Clone)" Unity
        // appends to instantiated objects, so the rest matches a prefab key.
        string name = go.name.Substring(0, go.name.Length - 7);
        if ( atoms.ContainsKey(name) )
        {
            (atoms[name] as Prop).delete(go);
        } else if (atomsWithNoRandom.ContainsKey(name)) {
            (atomsWithNoRandom[name] as Prop).delete(go);
        }
    }

    /// <summary>
    /// Looks in the random pool first, then in the zero-odds pool; unknown names give null.
    /// </summary>
    public Prop getByName(string name) {
        if (atoms.ContainsKey(name)) {
            return atoms[name] as Prop;
        } else if (atomsWithNoRandom.ContainsKey(name)) {
            return atomsWithNoRandom[name] as Prop;
        }
        return null;
    }

    /// <summary>
    /// A name from the list that is missing from the random pool yields null, so callers must
    /// check.
    /// </summary>
    public Prop getUpProp() {
        String name = up[UnityEngine.Random.Range(0, up.Length)];
        Prop prop = null;
        if (atoms.ContainsKey(name)) {
            prop = atoms[name] as Prop;
        }
        return prop;
    }

    public Prop getMiddleProp() {
        string name = middle[UnityEngine.Random.Range(0, middle.Length)];
        Prop prop = null;
        if (atoms.ContainsKey(name)) {
            prop = atoms[name] as Prop;
        }
        return prop;
    }

    /// <summary>
    /// Builds one group starting at startPoint. When the chosen builder finds its prop does not fit
    /// in leftLength, it returns before adding anything.
    /// </summary>
    public PropGroup getRandPropGroup(float startPoint, float leftLength)
    {
        PropGroup propGroup = new PropGroup();
        Prop prop = randomProp();
        differentRandomForProp(prop, propGroup, startPoint, leftLength);
        return propGroup;
    }

    private void differentRandomForProp(Prop prop, PropGroup propGroup, float startPoint, float leftLength)
    {
        if (prop != null ) {
            // Types with no case here fall to default and add nothing to the group.
            switch (prop.type) {
                case Prop.PropType.Mysterybox:
                    randomMysterybox(prop, propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Spike:
                    randomSpike(prop, propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Wall:
                    randomWall(prop, propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Wood:
                    randomWood(prop, propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Wood2:
                    randomWood2(prop, propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Platform:
                    randomPlatform(prop, propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Block:
                    randomBlock(prop,propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Mushroom:
                    randomMushroom(prop, propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Dragon:
                    randomDragon(prop, propGroup, startPoint, leftLength);
                    break;
                case Prop.PropType.Kela:
                    randomKela(prop, propGroup, startPoint, leftLength);
                    break;
                default:
                    break;
            }
        }else {
            // No prop was drawn, so only gold fills this stretch.
            randomNull(prop, propGroup, startPoint, leftLength);
        }
    }

    private void randomKela(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {
        float lastLength = PlatformCreator.creator.jumpLength;
        // Needs the prop, a jump gap and its extra length to fit; for example 4 + 6 + 2 = 12 fails
        // when leftLength is 10.
        float thisLength = prop.length + lastLength + prop.moreLength;
        if (thisLength > leftLength) return;
        if (trueOrFalse()) {
            string[] names = PlatformCreator.creator.goldSet.middle;
            upGold(names, startPoint + prop.length / 2, prop.high * 2, propGroup);
        };

        GameObject reserve = prop.getReserves();
        // Centred on its own length: a prop of length 4 at startPoint 20 sits at z = 22.
        reserve.transform.position = new Vector3(0,0, startPoint + prop.length / 2);
        propGroup.add(reserve);

        propGroup.allLength = thisLength;
    }

    private void randomMushroom(Prop prop, PropGroup propGroup, float startPoint, float leftLength)
    {
        float lastLength = PlatformCreator.creator.jumpLength;
        float thisLength = prop.length + lastLength + prop.moreLength;
        if (thisLength > leftLength) return;
        if (trueOrFalse()) {
            string[] names = PlatformCreator.creator.goldSet.middle;
            upGold(names, startPoint + prop.length/2, prop.high * 2, propGroup);
        };

        // Same layout as Kela: optional gold at twice the prop height, then the prop centred on
        // its length.
        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0, 0, startPoint + prop.length / 2);
        propGroup.add(reserve);

        propGroup.allLength = thisLength;
    }

    private void randomBlock(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {

        // The first block is placed without checking leftLength.
        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0, 0, startPoint + prop.length/2);
        propGroup.add(reserve);

        propGroup.allLength = prop.length;

        float jumpLength = PlatformCreator.creator.jumpLength;
        float spacing = jumpLength/3;
        if (trueOrFalse()) {
            // Range with int bounds excludes the upper one, so 2 to 5 blocks. With length 2 and
            // jump 6, spacing is 2; three blocks need 2 + 4 × 2 = 10, with centres at start+1, +5
            // and +9.
            int times = UnityEngine.Random.Range(2, 6);
            float allLength = propGroup.allLength + (spacing + prop.length) * (times - 1);
            if (allLength < leftLength) {
                for (int index = 1; index < times; index++) {
                    GameObject reserveExts = prop.getReserves();
                    reserveExts.transform.position = new Vector3(0, 0, startPoint + prop.length / 2 + (spacing + prop.length) * index); ;
                    propGroup.add(reserveExts);
                }
                propGroup.allLength = allLength;
            }
            // The jump gap is added whether or not the extra blocks fit.
            propGroup.allLength += jumpLength;
        } else {
            propGroup.allLength += jumpLength;
        }
    }

    private void randomPlatform(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {
        float thisLength = prop.length;
        if (thisLength > leftLength) return;

        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0, 0, startPoint + prop.length / 2);
        propGroup.add(reserve);

        // Keeps every platform placed so the decoration pass below can visit each one.
        List<GameObject> exists = new List<GameObject>();
        exists.Add(reserve);
        int offset = 1;
        float spacing = 0;
        if (trueOrFalse()) {
            spacing = PlatformCreator.creator.jumpLength * 0.6f;
        }
        // Each pass continues on a coin flip and stops once another platform would overrun
        // leftLength or offset passes 2, so a group has at most three platforms.
        while (trueOrFalse()) {
            if ((prop.length + spacing + thisLength) > leftLength || offset > 2) break;

            GameObject reserveExt = prop.getReserves();
            reserveExt.transform.position = new Vector3(0, 0, startPoint + offset * (prop.length + spacing)  + prop.length / 2); ;
            thisLength += prop.length + spacing;
            propGroup.add(reserveExt);
            exists.Add(reserveExt);

            offset++;
        }

        // These three flips are made once, so every platform in the group gets the same kind of
        // decoration.
        bool isUp = trueOrFalse();
        bool itemOrGold = trueOrFalse();
        bool hasSpacing = trueOrFalse();
        for (int index = 0; index < exists.Count; index++) {
            GameObject g = exists[index];
            if ( itemOrGold) {
                if (isUp) {
                    Gold goldSet = PlatformCreator.creator.goldSet.getMiddleGoldGroup();
                    if (goldSet != null) {
                        GameObject reserveG = goldSet.getReserves();
                        reserveG.transform.position = g.transform.position + new Vector3(0, platformUP, 0);
                        propGroup.add(reserveG);
                    }
                } else {
                    Prop p = getUpProp();
                    if (p != null) {
                        GameObject reserveG = p.getReserves();
                        if (p.type == Prop.PropType.Spike) {
                            // Spikes sit one unit lower than other props on the platform.
                            reserveG.transform.position = g.transform.position + new Vector3(0, platformUP - 1, 0);
                        } else {
                            reserveG.transform.position = g.transform.position + new Vector3(0, platformUP, 0);
                        }
                        
                        propGroup.add(reserveG);
                    }
                }
            } else if (index < exists.Count -1 && spacing != 0 && hasSpacing){
                Gold goldSet = PlatformCreator.creator.goldSet.getNormalGoldGroup();
                if (goldSet != null) {
                    GameObject reserveG = goldSet.getReserves();
                    reserveG.transform.position = g.transform.position + new Vector3(0, platformUP, (prop.length+ spacing)/2);
                    propGroup.add(reserveG);
                }
            }
            // When no item or gold was chosen for the tops, gold3 is always placed at platform
            // level; otherwise a coin flip decides.
            if (trueOrFalse() || !itemOrGold) {
                Gold goldSet = PlatformCreator.creator.goldSet.getByName("gold3");
                if (goldSet != null) {
                    GameObject reserveG = goldSet.getReserves();
                    reserveG.transform.position = g.transform.position;
                    propGroup.add(reserveG);
                }
            }
        }

        thisLength += PlatformCreator.creator.jumpLength;
        propGroup.allLength = thisLength;
    }

    /// <summary>
    /// Wood2 never checks leftLength, so its group can run past the space offered.
    /// </summary>
    private void randomWood2(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {
        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0,0, startPoint + prop.length / 2f);
        propGroup.add(reserve);
        propGroup.allLength = prop.length + PlatformCreator.creator.jumpLength;
        if (trueOrFalse()) {
            GameObject reserveExt = prop.getReserves();
            // The second log is centred at 2L. With L = 2 it covers 3 to 5 after the first covers
            // 0 to 2, leaving a gap of 1. The group length grows by 1.5L, to 2.5L plus a jump.
            reserveExt.transform.position = new Vector3(0, 0, startPoint + prop.length  * 2f);
            propGroup.add(reserveExt);
            propGroup.allLength += prop.length * 3/2f;
            if (trueOrFalse()) {
                if (trueOrFalse()) {
                    Gold goldSet = PlatformCreator.creator.goldSet.getMiddleGoldGroup();
                    if (goldSet != null) {
                        GameObject reserveG = goldSet.getReserves();
                        // 5/4 L is the centre of that gap, between L and 1.5L.
                        reserveG.transform.position = new Vector3(0, platformUP, startPoint + prop.length * 5/4f);
                        propGroup.add(reserveG);
                    }
                }else {
                    string[] names = { "gold3" };
                    Gold goldSet = PlatformCreator.creator.goldSet.getGoldGroup(names);
                    if (goldSet != null) {
                        GameObject reserveG = goldSet.getReserves();
                        reserveG.transform.position = new Vector3(0, 0, startPoint + prop.length * 5 /4f);
                        propGroup.add(reserveG);
                    }
                }

            }

        }else if(trueOrFalse()) {
            

            GameObject reserveExt = prop.getReserves();
            // Stacks a second log above the first at one and a half times the prop height, instead
            // of placing it further along.
            reserveExt.transform.position = new Vector3(0, prop.high * 3/2f, startPoint + prop.length/2);
            propGroup.add(reserveExt);
            if (trueOrFalse()) {
                string[] names = { "gold3" };
                Gold goldSet = PlatformCreator.creator.goldSet.getGoldGroup(names);
                if (goldSet != null) {
                    GameObject reserveG = goldSet.getReserves();
                    reserveG.transform.position = new Vector3(0, 0, startPoint + prop.length / 2);
                    propGroup.add(reserveG);
                }
            }
        } else {

            if (trueOrFalse()) {
                if (trueOrFalse()) {
                    Gold goldSet = PlatformCreator.creator.goldSet.getMiddleGoldGroup();
                    if (goldSet != null) {
                        GameObject reserveG = goldSet.getReserves();
                        reserveG.transform.position = new Vector3(0, platformUP, startPoint + prop.length /2);
                        propGroup.add(reserveG);
                    }
                } else {
                    // One of these three ground-level gold groups is requested for the single log.
                    string[] names = { "gold3" ,"gold5" ,"gold6"};
                    Gold goldSet = PlatformCreator.creator.goldSet.getGoldGroup(names);
                    if (goldSet != null) {
                        GameObject reserveG = goldSet.getReserves();
                        reserveG.transform.position = new Vector3(0, 0, startPoint + prop.length /2);
                        propGroup.add(reserveG);
                    }
                }
            }
        }

    }

    private void randomWood(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {

        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0,0, startPoint + prop.length / 2f);
        propGroup.add(reserve);
        propGroup.allLength = prop.length ;
        // Logs in a row are half a log length apart; the row is kept only if it fits both
        // leftLength and 0.6 of a jump. With L = 1 and four logs it needs 1 + 1.5 × 3 = 5.5.
        float spacing = 0.5f * prop.length;
        if (trueOrFalse()) {

            int times = UnityEngine.Random.Range(2, 5);
            float allLength = propGroup.allLength + (spacing + prop.length) * (times - 1);
            if (allLength < leftLength && allLength < (PlatformCreator.creator.jumpLength * 0.6f)) {
                for (int index = 1; index < times; index++) {
                    GameObject reserveExt = prop.getReserves();
                    reserveExt.transform.position = new Vector3(0, 0, startPoint + prop.length/2 + (spacing + prop.length) * index); ;
                    propGroup.add(reserveExt);
                }
                if (trueOrFalse()) {
                    string[] names = PlatformCreator.creator.goldSet.middle;
                    upGold(names, startPoint + allLength/2, 2 *prop.high, propGroup);
                }

                 propGroup.allLength = allLength;
            }
            propGroup.allLength += PlatformCreator.creator.jumpLength;
        } else if (trueOrFalse() ) { 
            
            int times = 2;
            // A two-high stack is kept only when a quarter log length plus twice the height stays
            // under the jump height.
            float allHighLength = spacing/2 + prop.high * times;
            if(allHighLength < PlatformCreator.creator.jumpHigh) { 
                for (int index=1; index < times; index++) {
                    GameObject reserveExt = prop.getReserves();
                    reserveExt.transform.position = new Vector3(0, prop.high * 3/2f * index, startPoint + prop.length/2);
                    propGroup.add(reserveExt);
                }

                if (trueOrFalse()) {
                    string[] names = { "gold8" };
                    // Gold sits above the top log: 2 × high + 1.5 × high = 3.5 times the height.
                    upGold(names, startPoint + prop.length/2, 2 * prop.high + prop.high * 3 / 2f * (times - 1), propGroup);
                }
            }

            propGroup.allLength += PlatformCreator.creator.jumpLength;
        } else {
            if (trueOrFalse()) {
                string[] names = PlatformCreator.creator.goldSet.middle;
                upGold(names, startPoint + prop.length/2, 2* prop.high, propGroup);
            }
            propGroup.allLength += PlatformCreator.creator.jumpLength;
        }
    }

    /// <summary>
    /// Puts one gold group from the named choices at height upDistance over the z point, or nothing
    /// if the lookup returns null.
    /// </summary>
    private void upGold(string[] names, float centerPoint, float upDistance, PropGroup propGroup)
    {
        Gold goldSet = PlatformCreator.creator.goldSet.getGoldGroup(names);
        if (goldSet != null) {
            GameObject reserveG = goldSet.getReserves();
            reserveG.transform.position = new Vector3(0, upDistance, centerPoint);
            propGroup.add(reserveG);
        }
    }

    private void randomWall(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {

        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0,0, startPoint + prop.length/2);
        propGroup.add(reserve);

        propGroup.allLength = prop.length;

        float jumpLength = PlatformCreator.creator.jumpLength;
        // Walls are 1.2 jumps apart, so each gap needs a separate jump; 2 or 3 walls are placed.
        float spacing = jumpLength * 1.2f;
        if (trueOrFalse()) {
            int times = UnityEngine.Random.Range(2, 4);
            float allLength = propGroup.allLength + (spacing + prop.length) * (times - 1);
            if (allLength < leftLength) {
                for (int index =1; index < times; index ++) {
                    GameObject reserveExts = prop.getReserves();
                    reserveExts.transform.position = new Vector3(0,0, startPoint + prop.length /2 + (spacing + prop.length) * index); ;
                    propGroup.add(reserveExts);
                }

                //添加下面的金币
                if (trueOrFalse()) {
                    string[] names = PlatformCreator.creator.goldSet.middle;
                    for (int index = 1; index < times; index ++) {
                        // start + index × (L + spacing) − spacing/2 is the middle of the gap
                        // before wall index. Gold there is put at half the platform height.
                        upGold(names, startPoint + index * (prop.length + spacing) - spacing / 2, platformUP/2, propGroup);

                    }
                }
                propGroup.allLength = allLength;
            }
            propGroup.allLength += jumpLength;
        } else {
            propGroup.allLength += PlatformCreator.creator.jumpLength;
        }
    }

    private void randomSpike(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {

        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0,0, startPoint + prop.length/2);
        propGroup.add(reserve);

        propGroup.allLength = prop.length;

        float jumpLength = PlatformCreator.creator.jumpLength;
        // Spikes in a row are half a spike length apart and, like logs, are limited to 0.6 of a
        // jump.
        float spacing = prop.length/2;
        if (trueOrFalse()) {
            int times = UnityEngine.Random.Range(2, 4);
            float allLength = propGroup.allLength + (spacing + prop.length) * (times - 1);
            if (allLength < leftLength && (allLength < (PlatformCreator.creator.jumpLength * 0.6f))) {
                for (int index = 1; index < times; index++) {
                    GameObject reserveExts = prop.getReserves();
                    reserveExts.transform.position = new Vector3(0, 0, startPoint + prop.length / 2 + (spacing + prop.length) * index);
                    propGroup.add(reserveExts);
                }

                if (trueOrFalse()) {
                    string[] names = PlatformCreator.creator.goldSet.middle;
                    upGold(names, startPoint + allLength/2, 2 * prop.high, propGroup);
                }

                propGroup.allLength = allLength;
            }
            propGroup.allLength += jumpLength;
        } else {
            propGroup.allLength += PlatformCreator.creator.jumpLength;
        }

    }

    private void randomMysterybox(Prop prop,PropGroup propGroup, float startPoint, float leftLength) {
        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0, 0, startPoint + prop.length / 2);
        propGroup.add(reserve);

        // Always one box with no fit check; the jump gap is included in the length.
        propGroup.allLength = prop.length + PlatformCreator.creator.jumpLength;
    }

    private void randomNull(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {
        Gold goldSet = PlatformCreator.creator.goldSet.getMiddleGoldGroup();
        if (goldSet != null) {
            GameObject reserveG = goldSet.getReserves();
            reserveG.transform.position = new Vector3(0, 0, startPoint);
            propGroup.add(reserveG);
        }
        // Uses exactly one jump length; the gold starts at startPoint and is not centred.
        propGroup.allLength = PlatformCreator.creator.jumpLength;
    }

    private bool trueOrFalse()
    {
        // A fresh 9-digit number gives eight usable digits. Once only the leading digit is left
        // (rand < 10), that digit is thrown away and the number is refilled.
        if (rand < 10) {
            rand = UnityEngine.Random.Range(100000000, 1000000000);
        }
        int t = rand % 10;
        rand = rand / 10;
        // Digits 0 to 4 give true and 5 to 9 give false, an even split.
        return t < 5;
    }

    private Prop randomProp() {
        // Subtracts each prop's odds in key order and returns the prop that takes the count below
        // zero. With odds 10 and 20 plus the extra 8, allOdds is 38. A draw of 25 gives the second
        // prop (25 − 10 − 20 = −5), and a draw of 32 falls through to null.
        int currentOdd = UnityEngine.Random.Range(0, this.allOdds);
        ArrayList keys = new ArrayList(atoms.Keys);
        for (int i = 0; i < keys.Count; ++i) {
            Prop prop = atoms[keys[i]] as Prop;
            currentOdd -= prop.odds;
            if (currentOdd < 0) return prop;
        }
        return null;
    }
}
