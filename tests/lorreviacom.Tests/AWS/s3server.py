# Test helper: runs moto's server (S3, IAM, STS) on 127.0.0.1:PORT for the AWS/LB4 tests, with an IAM
# user, an assumed role and BUCKET made, then turns its signature checks on. Writes FOLDER/role.json
# (the role's temporary credentials, served by stubs/ec2metadata) and then FOLDER/user.json (the
# user's keys; its appearance means ready). Runs until killed.
# moto checks a signature through botocore, which leaves User-Agent out of the signed headers even
# when the request names it as signed (real S3 signs every header the request names): the list of
# headers botocore leaves out is emptied here so the check covers exactly what the client signed.
# usage: s3server.py PORT BUCKET FOLDER
import json
import os
import sys
import threading
import urllib.request

import boto3
import botocore.auth

botocore.auth.SIGNED_HEADERS_BLACKLIST.clear()
from moto.server import ThreadedMotoServer  # noqa: E402

port, bucket, folder = int(sys.argv[1]), sys.argv[2], sys.argv[3]
server = ThreadedMotoServer(ip_address="127.0.0.1", port=port, verbose=False)
server.start()
endpoint = "http://127.0.0.1:%d" % port

kw = dict(endpoint_url=endpoint, region_name="us-east-1", aws_access_key_id="setup", aws_secret_access_key="setup")
iam = boto3.client("iam", **kw)
policy = json.dumps({"Version": "2012-10-17", "Statement": [{"Effect": "Allow", "Action": "s3:*", "Resource": "*"}]})
iam.create_user(UserName="lb4")
key = iam.create_access_key(UserName="lb4")["AccessKey"]
iam.put_user_policy(UserName="lb4", PolicyName="s3", PolicyDocument=policy)
trust = json.dumps({"Version": "2012-10-17", "Statement": [{"Effect": "Allow", "Principal": {"AWS": "*"}, "Action": "sts:AssumeRole"}]})
role = iam.create_role(RoleName="lb4-role", AssumeRolePolicyDocument=trust)["Role"]
iam.put_role_policy(RoleName="lb4-role", PolicyName="s3", PolicyDocument=policy)
cred = boto3.client("sts", **kw).assume_role(RoleArn=role["Arn"], RoleSessionName="ec2")["Credentials"]
boto3.client("s3", **kw).create_bucket(Bucket=bucket)
with open(os.path.join(folder, "role.json"), "w") as f:
    json.dump({"AccessKeyId": cred["AccessKeyId"], "SecretAccessKey": cred["SecretAccessKey"], "Token": cred["SessionToken"],
               "Expiration": cred["Expiration"].strftime("%Y-%m-%dT%H:%M:%SZ")}, f)

req = urllib.request.Request(endpoint + "/moto-api/reset-auth", data=b"0", method="POST", headers={"Content-Type": "text/plain"})
urllib.request.urlopen(req).read()
with open(os.path.join(folder, "user.json.tmp"), "w") as f:
    json.dump({"AccessKeyId": key["AccessKeyId"], "SecretAccessKey": key["SecretAccessKey"]}, f)
os.rename(os.path.join(folder, "user.json.tmp"), os.path.join(folder, "user.json"))
threading.Event().wait()
