/*
 * Pushes an AI mob's capsule out of the map blocks it overlaps. Collision makes up to three
 * passes; each pass asks GetClosestContact for the single nearest block contact, moves the mob by
 * that contact's delta and reports it through OnCollision. Contacts low on the body have their
 * point recomputed by GetFloorY so that it lies on the bottom sphere.
 */
using UnityEngine;

public class MapAICollision : MonoBehaviour {
    public static void Collision(Map map, AIMob aimob) {
        // Each pass resolves only one contact and moves the mob before the next search, so several
        // passes let it settle against more than one block.
        for (int i = 0; i < 3; i++) {

            Vector3i blockPos = Vector3i.zero;
            Contact contact = GetClosestContact(map, aimob, ref blockPos);

            if (contact == null) {
                continue;
            }

            float feetY = aimob.transform.position.y;
            float localContactY = contact.blockPoint.y - feetY;
            Vector3 normal = contact.normal;

            //if it is a floor fix overlapping bug
            if (localContactY <= 0.55f) {
                contact.characterPoint = GetFloorY(aimob, contact.blockPoint);
            }

            aimob.transform.position += contact.delta;
            aimob.OnCollision(contact.characterPoint, normal, blockPos);
        }
    }

    static Contact GetClosestContact(Map map, AIMob aimob, ref Vector3i blockPos) {
        Vector3 pos = aimob.transform.position;
        // The search box covers the capsule's radius in X and Z and its height in Y, widened to
        // whole blocks; x 4.3 with radius 0.5 scans columns 3 to 5.
        int minX = Mathf.FloorToInt(pos.x - aimob.radius);
        int minY = Mathf.FloorToInt(pos.y);
        int minZ = Mathf.FloorToInt(pos.z - aimob.radius);
        int maxX = Mathf.CeilToInt(pos.x + aimob.radius);
        int maxY = Mathf.CeilToInt(pos.y + aimob.height);
        int maxZ = Mathf.CeilToInt(pos.z + aimob.radius);

        Vector3 bottom = aimob.GetBottomSphereCenter();
        float topY = aimob.GetTopSphereCenter().y;

        Contact closest = null;

        for (int x = minX; x <= maxX; x++) {
            for (int y = minY; y <= maxY; y++) {
                for (int z = minZ; z <= maxZ; z++) {
                    Vector3i bPos = new Vector3i(x, y, z);
                    Block block = map.GetBlock(bPos);

                    Contact contact = BlockCollision.GetContactBlockCharacter(block, bPos, bottom, topY);
                    if (contact == null) {
                        continue;
                    }

                    if (closest == null) {
                        closest = contact;
                        blockPos = bPos;
                    }
                    else {
                        closest = Contact.ClosestToLine(closest, contact);

                        // This keeps blockPos matched to whichever contact ClosestToLine kept.
                        if (contact == closest) {
                            blockPos = bPos;
                        }
                    }

                }
            }
        }

        if (closest == null)
            return null;

        return Contact.MovePointToCapsuleEdge(aimob, closest);
    }

    static Vector3 GetFloorY(AIMob aimob, Vector3 point) {
        Vector3 bottom = aimob.GetBottomSphereCenter();

        float radius = aimob.radius;
        float aX = bottom.x - point.x;
        float aZ = bottom.z - point.z;

        float sqrLengthXZ = (aX * aX) + (aZ * aZ);


        // b squared = c squared - a squared
        // pythagorean theorem a2 + b2 = c2
        float newLength = Mathf.Sqrt((radius * radius) - sqrLengthXZ);

        return new Vector3(point.x, bottom.y - newLength, point.z);
    }


}
