/*
 * Draws a nine-point line through the positions of the LinePoints transforms and scrolls the
 * texture of a separate mesh sideways over time. Init must run before the line shows: it copies
 * the nine positions into an array and passes them to the LineRenderer on the same object, while
 * Start and Update only drive the scrolling material on _goLine.
 */
using UnityEngine;

public class SceneLevelsPackLineEff : MonoBehaviour
{
	// variables
	public LinePoints _points;
	Vector3[] _v3LinePoints;
	public GameObject _goLine;
	MeshRenderer _renderer;
	/// <summary>
	/// Texture offset per second; Update multiplies it by Time.time, so after 5 seconds the U
	/// offset is -3 and a repeating texture keeps sliding.
	/// </summary>
	float _fScrollSpeed = -0.6f;
	private LineRenderer _lineRenderer;

	public SceneLevelsPackLineEff ()
	{
	}

	void Start ()
	{
		_renderer = _goLine.GetComponent<MeshRenderer>();
	}

	void Update ()
	{
		float fOffset = Time.time * _fScrollSpeed;
		_renderer.material.SetTextureOffset ( "_MainTex" , new Vector2 ( fOffset , 0 ));
	}

	public void Init ()
	{
		initPoints();
		_lineRenderer = GetComponent<LineRenderer>();
		initLine();
	}

	void initPoints ()
	{
		// Positions are copied once here; moving the point transforms later does not move the line
		// until Init runs again.
		_v3LinePoints = new Vector3[9];
		_v3LinePoints[0] = _points._tPoint1.position;
		_v3LinePoints[1] = _points._tPoint2.position;
		_v3LinePoints[2] = _points._tPoint3.position;
		_v3LinePoints[3] = _points._tPoint4.position;
		_v3LinePoints[4] = _points._tPoint5.position;
		_v3LinePoints[5] = _points._tPoint6.position;
		_v3LinePoints[6] = _points._tPoint7.position;
		_v3LinePoints[7] = _points._tPoint8.position;
		_v3LinePoints[8] = _points._tPoint9.position;
	}

	void initLine ()
	{
		_lineRenderer.shadowCastingMode              = UnityEngine.Rendering.ShadowCastingMode.Off;
		_lineRenderer.receiveShadows                 = false;
		_lineRenderer.SetWidth ( 0.7f , 0.7f );
		_lineRenderer.useLightProbes                 = false;
		_lineRenderer.SetVertexCount ( _v3LinePoints.Length );
		for ( int i = 0; i < _v3LinePoints.Length; i++ )
		{
		_lineRenderer.SetPosition ( i , _v3LinePoints[i] );
		}
		// The positions were read in world space, but the renderer is switched to local space, so
		// they are applied relative to this object's transform.
		_lineRenderer.useWorldSpace = false;
	}
}
