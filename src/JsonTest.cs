using UnityEngine;

/// <summary>
/// Walks a JSON TextAsset in which the first entry of the first entry holds a list of single-key
/// objects, then dumps the whole tree to the log.
/// </summary>
public class JsonTest : MonoBehaviour {

    public TextAsset json_data;

	// Use this for initialization
	void Start ()
    {
        // Throws if the asset is not assigned in the inspector.
        JSONObject root = new JSONObject(json_data.text);

        JSONObject first = root.list[0];
        JSONObject entries = first.list[0];

        for (int i = 0; i < entries.list.Count; i++)
        {
            JSONObject entry = entries.list[i];
            // Only the first key and value of each entry are read; the values are not used
            // further.
            string key = entry.keys[0];
            string value = entry.list[0].str;
        }

        accessData(root);
    }
	
    /// <summary>
    /// Depth-first dump of the tree to the log. Object keys are logged before their values are
    /// walked.
    /// </summary>
    void accessData(JSONObject obj)
    {
        switch(obj.type)
        {
            case JSONObject.Type.OBJECT:
                for (int i = 0; i < obj.list.Count; i++)
                {
                    string key = obj.keys[i];
                    JSONObject value = obj.list[i];

                    Debug.Log(key);

                    accessData(value);
                }
                break;
            case JSONObject.Type.ARRAY:
                foreach (JSONObject item in obj.list)
                {
                    accessData(item);
                }
                break;
            case JSONObject.Type.STRING:
                Debug.Log(obj.str);
                break;
            case JSONObject.Type.NUMBER:
                Debug.Log(obj.n);
                break;
            case JSONObject.Type.BOOL:
                Debug.Log(obj.b);
                break;
            case JSONObject.Type.NULL:
                Debug.Log("NULL");
                break;
        }
    }

	// Update is called once per frame
	void Update () 
    {
	
	}
}
