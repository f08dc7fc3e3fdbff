/*
 * Base view for buildings. Init binds the collapse event, moves the building to its model's start
 * position, hides the collapse smoke and registers its support points with the battlefield grid.
 * When the model raises Collapse, the building goes back to the prefab factory; if a smoke object
 * is set, it first shows the smoke and plays a sound.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using System.Collections.Generic;


public class ViewBuilding : View {
        
        #region Field
        //固定的
        public Transform supportingPoints;
        public GameObject collapseSmoke;
        public BuildingTypes _buildType;
        public int _buildId;

        public override void Init(Core.MVC.Model model)
       {
               base.Init(model);
               // BindEventHandler is virtual, so subclasses can add their own bindings at this
               // point in Init.
               BindEventHandler();
               this.transform.position = (model as ModelBuilding).InitPos;

                if (collapseSmoke)
                {
                        collapseSmoke.SetActive(false);
                }
                AddMonitor();
        }

       #region GridAction
        protected void AddMonitor()
	        {
	                // The world position of every child of supportingPoints is gathered and passed
	                // to the grid monitor, with the model's SupportPointsRuined as the callback.
	                List<Vector3> supports = new List<Vector3>();
	                foreach (Transform supportPos in supportingPoints)
	                {
	                        supports.Add(supportPos.position);
	                }
	                ModelBattlefield.Instance.modelGrid.AddGridMonitor(supports, (_myModel as ModelBuilding).SupportPointsRuined);
	        }
          #endregion
        #region Avtion
        protected void CollapseHandle(params object[] obj)
       {
                if (collapseSmoke != null)
                {
                        collapseSmoke.SetActive(true);
                        // This branch passes the model's collapseTime as an extra argument, which
                        // the branch without smoke does not.
                        ToolSingleton<AssetPrefabFactory>.Instance.ReclaimAsset((_myModel as ModelBuilding).prefabPath,this.gameObject,(_myModel as ModelBuilding).collapseTime);
                        ManagerAudio.PlayAudio("building_destroyed_01");
                      
                }
                else
                {
                        ToolSingleton<AssetPrefabFactory>.Instance.ReclaimAsset((_myModel as ModelBuilding).prefabPath, this.gameObject);
                }
       }
        #endregion

        #region Bind event
        /// <summary>
        /// Overrides should call the base method so the Collapse binding stays in place.
        /// </summary>
        protected virtual void BindEventHandler()
       {
               BindModel(BuildingEvents.Collapse, CollapseHandle);
       }

        #endregion
       #endregion

        public BuildingTypes BuildType
        {
               get { return _buildType; }
               set { _buildType = value; }
        }


}
