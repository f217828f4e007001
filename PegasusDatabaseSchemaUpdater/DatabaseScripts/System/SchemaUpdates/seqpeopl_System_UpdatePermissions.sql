-- Permissions of table [seqpeopl]: the roles get no grants beyond their membership.
SELECT ''
