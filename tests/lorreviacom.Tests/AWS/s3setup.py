# Test helper: prepares the moto S3 server at ENDPOINT for the AWS/LB4 tests, then turns on its
# signature checks. Prints the IAM user's keys (JSON) and writes an assumed role's temporary
# credentials to CRED_FILE for the EC2 instance-metadata stand-in (stubs/ec2metadata).
# usage: s3setup.py ENDPOINT BUCKET CRED_FILE
import json
import sys
import urllib.request

import boto3

endpoint, bucket, cred_file = sys.argv[1:4]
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
with open(cred_file, "w") as f:
    json.dump({"AccessKeyId": cred["AccessKeyId"], "SecretAccessKey": cred["SecretAccessKey"], "Token": cred["SessionToken"],
               "Expiration": cred["Expiration"].strftime("%Y-%m-%dT%H:%M:%SZ")}, f)
req = urllib.request.Request(endpoint + "/moto-api/reset-auth", data=b"0", method="POST", headers={"Content-Type": "text/plain"})
urllib.request.urlopen(req).read()
print(json.dumps({"AccessKeyId": key["AccessKeyId"], "SecretAccessKey": key["SecretAccessKey"]}))
