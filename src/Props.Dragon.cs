/*
 * Adds one dragon prop, centred in its span, to a platform group, but only if its prop length plus
 * jump length plus extra length fits in the remaining length. When trueOrFalse() is true it also
 * places gold from the middle set at twice the prop height.
 */
using UnityEngine;

public partial class Props {

    private void randomDragon(Prop prop, PropGroup propGroup, float startPoint, float leftLength) {
        float lastLength = PlatformCreator.creator.jumpLength;
        float thisLength = prop.length + lastLength + prop.moreLength;
        // For example, 10 + 4 + 2 = 16 does not fit into 15, so nothing is added and allLength is
        // left unchanged.
        if (thisLength > leftLength) return;
        if (trueOrFalse()) {
            string[] names = PlatformCreator.creator.goldSet.middle;
            upGold(names, startPoint + prop.length / 2, prop.high * 2, propGroup);
        }

        GameObject reserve = prop.getReserves();
        reserve.transform.position = new Vector3(0, 0, startPoint + prop.length / 2);
        propGroup.add(reserve);

        propGroup.allLength = thisLength;
    }
}
