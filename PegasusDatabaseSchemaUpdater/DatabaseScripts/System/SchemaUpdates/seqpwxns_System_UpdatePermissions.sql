-- Permissions of table [seqpwxns]: the roles get no grants beyond their membership.
SELECT ''
