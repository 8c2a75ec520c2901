/*
 * Shows a floating number or object that pops in scale, rises and then destroys itself, with type
 * choosing the text form and the tween timing.
 */
using DG.Tweening;
using UnityEngine;

public class TextmeshBlood : MonoBehaviour
{
    public int Blood;
    public int type; //0:boss //1:fw //2:hit //3:BuildBlood
    public tk2dTextMesh textMeshBlood;

    // Start is called before the first frame update
    private void Start()
    {
        // Types 0 to 3 write Blood as text, and type 3 adds a leading plus sign, so 25 shows as +
        // 25. Type 4 keeps its existing content. Commit applies the new text to the mesh.
        if (type < 4)
        {
            if (type != 3) textMeshBlood.text = Blood.ToString();
            else textMeshBlood.text = "+ " + Blood.ToString();
            textMeshBlood.Commit();
        }

        switch (type)
        {
            // Types 0 and 2 scale to 1.1 over 0.6 seconds and yoyo back over another 0.6, then
            // rise 1.5 units in 0.5 seconds before being destroyed.
            case 0:
                GetComponent<tk2dTextMesh>().DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.6f).SetEase(Ease.InOutBack)
                    .SetLoops(2, LoopType.Yoyo).OnComplete(CompleteD);
                break;
            case 1:
                GetComponent<tk2dTextMesh>().DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.7f).SetEase(Ease.InOutBack)
                    .OnComplete(CompleteDD);
                break;
            case 2:
                GetComponent<tk2dTextMesh>().DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.6f).SetEase(Ease.InOutBack)
                    .SetLoops(2, LoopType.Yoyo).OnComplete(CompleteD);
                break;
            case 3:
                GetComponent<tk2dTextMesh>().DOScale(new Vector3(0.6f, 0.6f, 0.6f), 0.3f).SetEase(Ease.InOutBack)
                    .OnComplete(CompleteDDD);
                break;
            // Type 4 scales the transform rather than the text mesh component.
            case 4:
                transform.DOScale(1.2f, 0.5f).SetEase(Ease.InOutBack)
                    .SetLoops(2, LoopType.Yoyo).OnComplete(CompleteDDD);
                break;
        }
    }

    private void CompleteD()
    {
        transform.DOMoveY(transform.position.y + 1.5f, 0.5f).SetEase(Ease.Linear).OnComplete(DestroyObject);
    }

    private void CompleteDD()
    {
        transform.DOMoveY(transform.position.y + 1.2f, 0.25f).SetEase(Ease.InBack)
            .OnComplete(DestroyObject);
    }

    private void CompleteDDD()
    {
        // The 0.1 second delay holds the object briefly before the one-unit rise.
        transform.DOMoveY(transform.position.y + 1f, 1f).SetEase(Ease.InOutBack).OnComplete(DestroyObject)
            .SetDelay(0.1f);
    }

    private void DestroyObject()
    {
        Destroy(gameObject);
    }
}
