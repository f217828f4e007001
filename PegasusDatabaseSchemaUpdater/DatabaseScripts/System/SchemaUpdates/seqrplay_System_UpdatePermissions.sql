-- Permissions of table [seqrplay]: the roles get no grants beyond their membership.
SELECT ''
