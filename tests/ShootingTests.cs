using UnityEngine;
using Xunit;

public class ShootingTests
{
    [Fact]
    public void RightZoneEnablesItsEnemyAndTurnsToTheSideViewUntilItsExit()
    {
        Play.Game();
        GameObject enemy = Play.Find("Enemy");
        Transform camera = Camera.main.transform;
        Assert.False(enemy.activeSelf);
        Example.Do("wait 5.2");
        Animator animator = Play.Runner.GetComponent<Animator>();
        Assert.True(enemy.activeSelf);
        Assert.Equal(90, camera.eulerAngles.y);
        Assert.Equal(0, camera.position.x);
        Assert.InRange(camera.position.z - Play.Runner.transform.position.z, 0.8f, 1);
        Assert.True(animator.GetBool("Mirror"));
        Assert.True(animator.GetBool("Shooting"));
        Assert.Equal(1.1f, Play.Find("Target").transform.position.x);

        Example.Do("wait 4.5");
        Assert.Equal(new Vector3(3.615623f, 2.824371f, 0).ToString(), new Vector3(camera.position.x, camera.position.y, 0).ToString());
        Assert.Equal(new Vector3(15.26f, 0, 0).ToString(), camera.eulerAngles.ToString());
        Assert.False(animator.GetBool("Shooting"));
    }
}
