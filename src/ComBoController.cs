using UnityEngine;

public class ComBoController : MonoBehaviour
{
    public tk2dTextMesh textMeshCombo;
    int countCombo;

    // Each hit in a row raises the combo; a pause of two seconds without a hit ends it.
    public void ComBoIncrease()
    {
        countCombo++;
        textMeshCombo.text = "x" + countCombo;
        textMeshCombo.Commit();
        for (int i = 29; i < 33; i++)
        {
            if (countCombo > GameManager.progressMision[i])
            {
                GameManager.progressMision[i] = countCombo;
            }
        }
        CancelInvoke("EndCombo");
        Invoke("EndCombo", 2f);
    }

    void EndCombo()
    {
        countCombo = 0;
        gameObject.SetActive(false);
    }
}
