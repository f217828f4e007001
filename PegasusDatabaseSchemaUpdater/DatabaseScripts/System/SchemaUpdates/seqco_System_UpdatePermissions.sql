-- Permissions of table [seqco]: the roles get no grants beyond their membership.
SELECT ''
