-- Permissions of table [clndcg]: the roles get no grants beyond their membership.
SELECT ''
