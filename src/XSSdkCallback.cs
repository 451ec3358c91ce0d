/*
 * Takes a JSON callback string, reads its "action" and "jsonData" fields, and forwards the data as
 * text to the matching HBSDKMgr or HBMgr handler. Unknown actions, a missing action and missing
 * data are only logged. The input must be a JSON object, because the cast to JObject throws on any
 * other top-level value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class XSSdkCallback : MonoBehaviour
{
	public void callback(string jsonCallbackData)
	  {
        Debug.Log("【Callback】 :" + jsonCallbackData);

        JObject jsonObj = (JObject)JsonConvert.DeserializeObject(jsonCallbackData);

        //jsonObj["action"] 是返回回调action值
        JToken action = jsonObj["action"];

        //json对象的jsonData为返回的Json数据
        JToken actionData = jsonObj["jsonData"];

        // Only an absent key gives null here. A key present with a JSON null value still yields a
        // token.
        if (action != null)
        {
            string actionStr = action.ToString();
            if (actionData != null)
            {
                // A nested object becomes its JSON text and a string value becomes its contents,
                // so handlers always receive a string.
                string data = actionData.ToString();
                switch (actionStr)
                {
                    case "beans_add_sync":
                        Singleton<HBSDKMgr>.Instance.HBBeansAddCallback(data);
                        break;
                    case "redpacket_got":               //领取红包结果
                        // The result is handled before the count refresh, so the refresh runs
                        // after the got result is applied.
                        Singleton<HBSDKMgr>.Instance.HBGetResultCallback(data);
                        Singleton<HBSDKMgr>.Instance.RefreshCurHBCount();                       
                        break;
                    case "withdraw":                    //提现结果
                        Singleton<HBSDKMgr>.Instance.WithDraw(data);
                        break;
                    case "open_withdraw_page":
                        Singleton<HBSDKMgr>.Instance.RefreshCurHBCount();
                        break;
                    case "withdraw_record":         //提现历史记录
                        Singleton<HBSDKMgr>.Instance.WithDraw_Record(data);
                        break;
                    case "level_reward":            //根据等级派发奖励
                        Singleton<HBSDKMgr>.Instance.LvRewardCallback(data);
                        break;
                    case "ad_play":                 //拉起广告
                    case "ad_error":                //广告出错
                    case "ad_over":                 //广告播放结束
                    case "ad_cd":                   //广告没有准备好，冷却中
                        // The four ad actions share one handler, which receives actionStr to tell
                        // them apart.
                        Singleton<HBSDKMgr>.Instance.ADCallback(actionStr,data);                       
                        break;
                    case "wxbind":
                        Singleton<HBSDKMgr>.Instance.WXBindCallBack(data);
                        break;
                    case "toast":
                        Singleton<HBSDKMgr>.Instance.Totast(data);
                        break;
                    case "withdraw_redot":                      //红点
                        // The dot flag on HBMgr is refreshed before HBCheckRedDot is sent, so
                        // listeners read the new value.
                        SingletonMonoBehavior<HBMgr>.Instance.RefreshDotTip();
                        Send.SendMsg(SendType.HBCheckRedDot);
                        break;
                    default:
                        Debug.LogError("【Callback】action :" + actionStr + " not implemented");
                        break;
                }
            }
            else
            {
                Debug.LogError("【Callback】action " + actionStr + " jsonData error");
            }
        }
        else
        {
            Debug.LogError("【Callback】action not found");
        }
    }
}
