using UnityEngine;

using LuaFramework;
/// 单例模式基类
/// 什么单例，就是只能创建一个对象
/// 缺点：只能是单线程下使用
[RequireComponent(typeof(GameManager))]
public class Singleton< T > : MonoBehaviour where T : Singleton<T> {
	/// <summary>
	/// Null until SetInstance is called. GetInstance returns it as it stands.
	/// </summary>
	private static T _instance; 
	
	/// 获得上下文的接口
	/// <returns>返回单例的实例对象</returns>
	public static T GetInstance() {
        	return _instance;
	}
	
	/// <summary>
	/// 传入带有Contoller脚本的数据到子类_instance，再由子类创建单例
	/// </summary>
	/// <param name="t">T.</param>
	public void SetInstance(T t)  {
		// The first instance wins. Later calls are ignored.
		if(_instance==null){
			_instance=t;
		}
	}
	
	///<summary>
	/// 每个上下文要提供初始化和释放方法，只要子类去实现，就可以了
	/// 在上下文中，生成具体的View、Controller、Proxy等对象
	/// </summary>
	public virtual void Init() {
	}
	
	///<summary>
	/// 销毁对象
	/// </summary>
	public virtual void Release() {
      
	}
}
