/*
 * Bullet owned by a launcher, which supplies its lifetime through setDuration and itself through
 * setMother; reset starts a fresh flight. Each frame the bullet moves forward and, if its shadow
 * is shown, places the shadow on the ground below it by raycast. When the lifetime runs out or the
 * player is hit, it returns itself through mother.recycle, so setMother must be called before it
 * flies.
 */
using UnityEngine;
using Evtador.Event;

/// <summary>
/// 发射器的子弹 向前飞行duration秒，或碰到主角后回到发射器的子弹池
/// </summary>
public class BulletScript : ItemBaseScript
{
    public float speed = 6f;
    public bool isNeedShadow;

    private float duration;
    private float time;
    private BulletLacucherScript mother;
    private GameObject shadow;

    public override void awake()
    {
        type = ItemType.Bullet;
    }

    public void setDuration(float duration)
    {
        this.duration = duration;
    }

    public void setMother(BulletLacucherScript mother)
    {
        this.mother = mother;
    }

    //重新发射
    public void reset()
    {
        // The countdown starts from duration, so setDuration must come before reset.
        time = duration;
        gameObject.active = true;
        if (isNeedShadow && shadow == null)
        {
            // The shadow is created once, on the first reset with isNeedShadow, and parented and
            // scaled under the bullet; later resets only toggle it.
            GameObject s = Resources.Load("prefab/yinying") as GameObject;
            if (s != null)
            {
                shadow = Instantiate(s) as GameObject;
                shadow.transform.parent = transform;
                shadow.transform.localScale = new Vector3(19, 19, 19);
            }
        }
        if (shadow != null)
        {
            shadow.active = isNeedShadow;
        }
    }

    void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        RaycastHit info;
        if (shadow != null && shadow.active && Physics.Raycast(transform.position, Vector3.down, out info, 100))
        {
            // The shadow sits 0.2 above the ground hit within 100 units below and turns with the
            // bullet's yaw.
            shadow.transform.position = info.point + new Vector3(0, 0.2f, 0);
            shadow.transform.rotation = Quaternion.Euler(270f, transform.eulerAngles.y, 0);
        }
        time -= Time.deltaTime;
        if (time <= 0)
        {
            mother.recycle(gameObject);
        }
    }

    protected override void hitPlayer(Collider other)
    {
        Controller.instance.injure(transform.position);
        mother.recycle(gameObject);
    }
}
